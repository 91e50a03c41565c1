using UnityEngine;

// A formation's button in the formation editor: open or not for the player; a click chooses its
// formation (the buttons go in the formations' order, from 1).
public class ChangeFormationButton : MonoBehaviour
{
	public bool isUnlocked;

	public void SetEnable(bool unlocked)
	{
		isUnlocked = unlocked;
	}

	void OnClick()
	{
		PanelFormationChange editor = Main.gUIManager.PanelFormationChange;
		editor.SetChangeFormation(System.Array.IndexOf(editor.cfBtns, this) + 1);
	}
}
