using UnityEngine;

// Closes the popup that it sits on.
public class HidePopup : MonoBehaviour
{
	public void hideMyObject()
	{
		gameObject.SetActive(false);
	}

	public void hide() { hideMyObject(); }
	public void HidePanel() { hideMyObject(); }
	public void HideObject() { hideMyObject(); }
	public void CloseScript() { hideMyObject(); }
	public void OnClickHide() { hideMyObject(); }
	public void OnHidePopup() { hideMyObject(); }
	public void HidePopUpImmediately() { hideMyObject(); }
	public void hideObject() { hideMyObject(); }
	// Closes the popup only, back to the panel under it.
	public void ShowMyPanel() { hideMyObject(); }
	public void StartHide() { hideMyObject(); }
	public void helpHideEvent() { hideMyObject(); }
}
