using UnityEngine;

// Closes the popup that it sits on (or, for a button in a popup, the popup set).
public class HidePopup : MonoBehaviour
{
	public GameObject popup;

	public void hideMyObject()
	{
		(popup != null ? popup : gameObject).SetActive(false);
	}

	// The fight button's: the popup closes as a fight starts.
	public void HidePopupWindow() { hideMyObject(); }
	public void HideForPvp() { hideMyObject(); }
	public void HideForRaid() { hideMyObject(); }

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
