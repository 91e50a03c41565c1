// Stand-in for NGUI (2.x names): the tweens, which run over their duration from the player loop,
// and the drag-to-move helper.
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	// Called when a play ends: the handler set by assignment (2.x), then each delegate added (3.x).
	public FinishedCallbacks onFinished = new FinishedCallbacks();
	public float duration = 1f, delay;
	public Method method;
	float factor;
	bool forward = true;

	// Plays toward "to" (forward) or back toward "from".
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	// The way it plays now.
	public AnimationOrTween.Direction direction
	{
		get { return forward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse; }
	}

	// Back to the start: "from" is shown again.
	public void Reset()
	{
		factor = 0f;
		Sample(0f);
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + (forward ? 1f : -1f) * Time.deltaTime / Mathf.Max(duration, 0.0001f));
		Sample(factor);
		if (factor == (forward ? 1f : 0f))
		{
			enabled = false;
			if (onFinished.handler != null)
			{
				onFinished.handler(this);
			}
			foreach (EventDelegate callback in onFinished.ToArray())
			{
				callback.callback();
			}
		}
	}

	protected abstract void Sample(float t);
}

public class FinishedCallbacks : System.Collections.Generic.List<EventDelegate>
{
	public UITweener.OnFinished handler;

	public static implicit operator FinishedCallbacks(UITweener.OnFinished handler)
	{
		return new FinishedCallbacks { handler = handler };
	}
}

public class EventDelegate
{
	public delegate void Callback();
	public Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float t)
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widget.alpha = Mathf.Lerp(from, to, t);
		}
	}
}

// Dragging the object moves its target instead.
public class UIDragObject : MonoBehaviour
{
	public Transform target;

	void OnDrag(Vector2 delta)
	{
		if (target != null)
		{
			target.localPosition += new Vector3(delta.x, delta.y, 0f);
		}
	}
}

// Springs a panel toward its target position once enabled (NGUI adds it while a list is dragged).
// Begin springs an object there, and tells when it has arrived.
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.onFinished = null;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		transform.localPosition = target;
		enabled = false;
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
