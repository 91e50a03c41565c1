/*
 * Deactivates the assigned PanelRegister object when OnClick runs, reversing what ButtonRegister
 * does.
 */
using UnityEngine;

public class ButtonRegisterCancel : MonoBehaviour {
	
	public GameObject PanelRegister;
	
	void OnClick() {
		PanelRegister.SetActive (false);
	}
}
