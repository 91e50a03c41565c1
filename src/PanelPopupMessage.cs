global using PanelPopupMessage2Button = PanelPopupMessage;
using UnityEngine;

// The message box: a text and an OK button, with a Cancel button too when its type is 1. OK calls
// the callback.
public class PanelPopupMessage : MonoBehaviour
{
	public delegate void OnClickCallback();
	// The OK of a two-button question, as the guild and commission pages build it: it stands for
	// its callback.
	public class OkCallback
	{
		OnClickCallback callback;

		public OkCallback(OnClickCallback callback) { this.callback = callback; }

		public static implicit operator OnClickCallback(OkCallback ok) { return ok.callback; }
	}

	public class ConfirmCallback : OkCallback
	{
		public ConfirmCallback(OnClickCallback callback) : base(callback) { }
	}

	public UILabel messageLabel;
	public GameObject cancelButton;
	OnClickCallback callback;

	public void Show(string message, int type, OnClickCallback callback)
	{
		messageLabel.text = message;
		cancelButton.SetActive(type == 1);
		this.callback = callback;
		gameObject.SetActive(true);
	}

	void OnOkClick()
	{
		gameObject.SetActive(false);
		if (callback != null)
		{
			callback();
		}
	}

	void OnCancelClick()
	{
		gameObject.SetActive(false);
	}
}
