// Stand-in for NGUI (2.x names): the controls that take the player's clicks and typing.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public OnStateChange onStateChange;
	public GameObject radioButtonRoot;
	public UISprite checkSprite;
	bool state;

	public bool isChecked
	{
		get { return state; }
		set
		{
			state = value;
			if (checkSprite != null)
			{
				checkSprite.enabled = value;
			}
			if (onStateChange != null)
			{
				onStateChange(value);
			}
		}
	}

	void OnClick()
	{
		isChecked = !state;
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string current = "";

	public string text
	{
		get { return current; }
		set
		{
			current = value ?? "";
			if (label != null)
			{
				label.text = current;
			}
		}
	}

	public string value
	{
		get { return text; }
		set { text = value; }
	}
}

// Calls a method by name on its target when its object is clicked, as the scene wires a button.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target ?? gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
