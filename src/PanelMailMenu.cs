using UnityEngine;

// The mail list; its new-mail mark is lit when mail has come.
public class PanelMailMenu : MonoBehaviour
{
	public GameObject newMailMark;

	public void _newMail()
	{
		newMailMark.SetActive(true);
	}
}
