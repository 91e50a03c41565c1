using UnityEngine;

// A charge-shop card's info link: a click opens its page.
public class LinkButton : MonoBehaviour
{
	public string URL = "";

	void OnClick()
	{
		Application.OpenURL(URL);
	}
}
