using UnityEngine;

// A member's portrait in the formation editor, at its position; released where it was dragged to,
// it asks the editor to move it to the board's cell there.
public class ChangeFormationDragItem : MonoBehaviour
{
	public int position;

	void OnPress(bool pressed)
	{
		if (!pressed)
		{
			Main.gUIManager.PanelFormationChange.DragNText(position, transform.localPosition.x, transform.localPosition.y);
		}
	}
}
