using UnityEngine;

// The message panel; its close button hides it.
public class PanelMessage : MonoBehaviour
{
	public void Onclick_CloseBTN(string buttonName)
	{
		gameObject.SetActive(false);
	}
}
