// Stand-in for Unity's engine (Component, Behaviour, MonoBehaviour): the lifecycle, coroutines and Invoke by method name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		public bool CompareTag(string t)
		{
			return gameObject.tag == t;
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}

		public void BroadcastMessage(string methodName)
		{
			gameObject.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			gameObject.BroadcastMessage(methodName, value);
		}
	}

	// How a clip starts among the others.
	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	// Plays a model's animation clips; the host has none to play, so a clip ends as it starts.
	public class Animation : Behaviour
	{
		/// <summary>
		/// clip holds only the last name passed to Play. It is a string here, where Unity's clip is
		/// an AnimationClip.
		/// </summary>
		public string clip = "";

		public bool isPlaying { get { return false; } }

		/// <summary>
		/// Both Play overloads always return true and ignore the mode; Unity returns false when
		/// there is no clip to play.
		/// </summary>
		public bool Play() { return true; }

		public bool Play(string name, PlayMode mode)
		{
			clip = name;
			return true;
		}

		public void Rewind()
		{
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started, onEnabled;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					if (value)
					{
						Enable();
					}
					else
					{
						Disable();
					}
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && gameObject.activeInHierarchy; }
		}

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				PlayerLoop.Call(this, "Awake", null);
			}
			if (isEnabled && !destroyed && gameObject.activeInHierarchy)
			{
				Enable();
			}
		}

		internal void Deactivate()
		{
			if (isEnabled)
			{
				Disable();
			}
			PlayerLoop.StopCoroutines(this);
		}

		void Enable()
		{
			if (!onEnabled)
			{
				onEnabled = true;
				PlayerLoop.Call(this, "OnEnable", null);
			}
		}

		void Disable()
		{
			if (onEnabled)
			{
				onEnabled = false;
				PlayerLoop.Call(this, "OnDisable", null);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal float waitUntil;
		internal Coroutine waitFor;
		internal WWW waitWww;
		internal bool finished;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return PlayerLoop.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return PlayerLoop.StartCoroutine(this, (IEnumerator)PlayerLoop.Invoke(this, methodName, value));
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			PlayerLoop.coroutines.ForEach(c => c.finished |= c.owner == this && c.routine == routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.finished = true;
			}
		}

		public void StopCoroutine(string methodName)
		{
			PlayerLoop.coroutines.ForEach(c => c.finished |= c.owner == this && c.routine.GetType().Name.Contains("<" + methodName + ">"));
		}

		public void StopAllCoroutines()
		{
			PlayerLoop.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke()
		{
			PlayerLoop.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return PlayerLoop.invokes.Exists(i => i.owner == this && i.method == methodName);
		}

		public bool IsInvoking()
		{
			return PlayerLoop.invokes.Exists(i => i.owner == this);
		}
	}
}
