/*
 * Handles a click by activating the guild war main popup object, then showing its panel.
 */
using UnityEngine;

public class ButtonShowGuildWarMainPopup : MonoBehaviour {
	void Update() {
	}
	
	void OnClick() {
		Debug.Log ("MainPopup");
		Main.gUIManager.panelGuildWarMainPopupGO.SetActive (true);
		Main.gUIManager.panelGuildWarMainPopup.ShowPanel (true);
	}	
	
	void Start() {
	}
}
