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

	void OnClick()
	{
		if (onButtonClick != null)
		{
			onButtonClick();
		}
	}
}
