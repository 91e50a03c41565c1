using UnityEngine;

// The game's own button: NGUI's OnClick calls onButtonClick.
public class GOButton : MonoBehaviour
{
	public delegate void OnButtonClick();

	// Other names that the scripts give the same delegate; each hands on to OnButtonClick.
	public class OnButtonClickEvent : ClickForm { public OnButtonClickEvent(OnButtonClick call) { this.call = call; } }
	public class ButtonClickHandler : ClickForm { public ButtonClickHandler(OnButtonClick call) { this.call = call; } }
	public class ButtonClickDelegate : ClickForm { public ButtonClickDelegate(OnButtonClick call) { this.call = call; } }

	public class ClickForm
	{
		protected OnButtonClick call;

		public static implicit operator OnButtonClick(ClickForm form)
		{
			return form.call;
		}
	}

	public OnButtonClick onButtonClick;

	// Whether the button takes clicks, under the names that the guild war's rows switch it by.
	public bool isEnabled { get { return enabled; } set { enabled = value; } }
	public void SetEnabled(bool value) { enabled = value; }
	public void SetLock(bool value) { enabled = value; }
	public void Unlock(bool value) { enabled = value; }
	public void SetToDo(bool value) { enabled = value; }
	public bool IsToDo() { return enabled; }
	public void SetState(bool value) { enabled = value; }
	public void SetActiveState(bool value) { enabled = value; }
	public void SetAvailable(bool value) { enabled = value; }
	public void SetUsable(bool value) { enabled = value; }
	public void SetReady(bool value) { enabled = value; }
	public void SetClickable(bool value) { enabled = value; }
	public void SetButtonActive(bool value) { enabled = value; }
	public void SetButtonEnable(bool value) { enabled = value; }
	public void SetButtonShow(bool value) { enabled = value; }
	public void SetButtonCollieder(bool value) { enabled = value; }

	void OnClick()
	{
		if (onButtonClick != null)
		{
			onButtonClick();
		}
	}
}
