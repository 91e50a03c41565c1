/*
 * Activates the assigned PanelRegister object when OnClick runs; PanelRegister must be assigned
 * beforehand.
 */
using UnityEngine;

public class ButtonRegister : MonoBehaviour {

	public GameObject PanelRegister;

	
	void OnClick() {
		PanelRegister.SetActive (true);
	}
}
