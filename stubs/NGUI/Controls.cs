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

	// Sets the state, telling onStateChange only when notify is set.
	public void Set(bool value, bool notify)
	{
		OnStateChange change = onStateChange;
		if (!notify)
		{
			onStateChange = null;
		}
		isChecked = value;
		onStateChange = change;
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

// Calls a method by name on its target when its object is clicked, as the scene wires a button,
// with the button's object, or the object that the scene gives it (a 3.x click delegate's).
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target, parameter;
	public string functionName;

	void OnClick()
	{
		(target ?? gameObject).SendMessage(functionName, parameter ?? gameObject, SendMessageOptions.DontRequireReceiver);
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

// Hands its object's press, click and drag on to another object, as a card hands them to its list.
public class UIForwardEvents : MonoBehaviour
{
	public GameObject target;

	void OnPress(bool pressed) { if (target != null) target.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver); }
	void OnClick() { if (target != null) target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver); }
	void OnDrag(Vector2 delta) { if (target != null) target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver); }
}

// The camera that NGUI's events come through.
public class UICamera : MonoBehaviour
{
	public static Camera currentCamera
	{
		get { return Camera.main; }
	}
}

// Lays its active children out in rows of maxPerLine cells.
public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 5;
	public float cellWidth = 200f, cellHeight = 200f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(i % maxPerLine * cellWidth, -(i / maxPerLine) * cellHeight, 0f);
				i++;
			}
		}
	}
}

// A scrolled panel, and what hands its children's drags to it.
public class UIDraggablePanel : MonoBehaviour
{
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

// NGUI's helpers on objects.
public static class NGUITools
{
	public static void DestroyChildren(this Transform t)
	{
		foreach (Transform child in t)
		{
			Object.Destroy(child.gameObject);
		}
	}
}

// A button, and whether it is turned on.
public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public Color disabledColor = Color.gray;
}
