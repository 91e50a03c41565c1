using UnityEngine;

public class ButtonShowGuildWarMainPopup : MonoBehaviour {
	void Update() {
	}
	
	/// <summary>
	/// Private with no caller here, so it is reached by name; keep the name.
	/// </summary>
	void OnClick() {
		Debug.Log ("MainPopup");
		Main.gUIManager.ʋʊʋʌʌʋʋʊʌʊʍʋʍʋʍʋʌʌʊʌʋʋʍ.SetActive (true);
		Main.gUIManager.ʋʌʋʊʋʋʋʊʌʌʊʍʌʍʍʋʍʌʋʊʋʊʍ.ShowPanel (true);
	}	
	
	void Start() {
	}
}
