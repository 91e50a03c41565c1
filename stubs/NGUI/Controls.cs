// Stand-in for NGUI (2.x names): the controls that take the player's clicks and typing.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public OnStateChange onStateChange;
	public Transform radioButtonRoot;
	public UISprite checkSprite;
	bool state;

	public bool isChecked
	{
		get { return state; }
		set
		{
			state = value;
			if (value && radioButtonRoot != null)
			{
				// A radio group: the other boxes of the same root go off.
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				{
					if (other != this && other.radioButtonRoot == radioButtonRoot && other.state)
					{
						other.isChecked = false;
					}
				}
			}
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

// Turns its target on (or off) when its object is clicked.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null)
		{
			target.SetActive(state);
		}
	}
}
