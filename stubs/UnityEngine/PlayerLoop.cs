// Stand-in for Unity's engine: the player loop that the host steps one frame at a time (Start, Update, coroutines, Invoke, LateUpdate, destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each Step advances the clock by the fixed FrameTime instead of real elapsed time, and
	/// FixedUpdate is never called, unlike Unity's player loop.
	/// </summary>
	public static class PlayerLoop
	{
		public const float FrameTime = 0.1f;
		static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}

		// Empties the scene and the clock, as a fresh start of the player.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Time.Reset();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			foreach (Transform child in go.transform.children)
			{
				Register(child.gameObject);
			}
		}

		public static List<GameObject> AllObjects()
		{
			List<GameObject> ordered = new List<GameObject>();
			foreach (GameObject root in Roots())
			{
				AddTree(root, ordered);
			}
			return ordered;
		}

		static void AddTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children)
			{
				AddTree(child.gameObject, list);
			}
		}

		public static List<GameObject> Roots()
		{
			return objects.FindAll(go => go.transform.parent == null && !go.destroyed);
		}

		// Runs one frame: Start then Update on each active behaviour, coroutines, Invoke, LateUpdate, then pending destruction.
		public static void Step()
		{
			Time.Advance(FrameTime);
			List<Behaviour> live = ActiveBehaviours();
			foreach (Behaviour b in live)
			{
				if (!b.started && b.isActiveAndEnabled && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (Behaviour b in live)
			{
				if (b.isActiveAndEnabled && !b.destroyed)
				{
					Call(b, "Update", null);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				Resume(c);
			}
			coroutines.RemoveAll(c => c.finished);
			// Each Invoke here first runs during a Step, after the Updates and coroutines, and a
			// repeat shorter than one frame still waits a full 0.1 second frame.
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.at <= Time.time + 0.0001f && invokes.Contains(i))
				{
					if (i.repeat < 0f)
					{
						invokes.Remove(i);
					}
					else
					{
						i.at += Math.Max(i.repeat, FrameTime);
					}
					if (i.owner)
					{
						Call(i.owner, i.method, null);
					}
				}
			}
			foreach (Behaviour b in ActiveBehaviours())
			{
				if (b.started && b.isActiveAndEnabled && !b.destroyed)
				{
					Call(b, "LateUpdate", null);
				}
			}
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if (d.Value <= Time.time + 0.0001f)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			}
		}

		static List<Behaviour> ActiveBehaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in AllObjects())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is Behaviour)
						{
							list.Add((Behaviour)c);
						}
					}
				}
			}
			return list;
		}

		internal static void DestroyNow(Object o)
		{
			if (!o)
			{
				return;
			}
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
				{
					go.ActivateTree(true, false);
				}
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					DestroyNow(c);
				}
				go.transform.AttachTo(null);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Behaviour b = o as Behaviour;
			if (b != null)
			{
				if (b.gameObject.activeInHierarchy && b.enabled)
				{
					b.Deactivate();
				}
				if (b.awoken)
				{
					Call(b, "OnDestroy", null);
				}
				StopCoroutines(b);
				invokes.RemoveAll(i => i.owner == b);
			}
			o.destroyed = true;
			Component comp = o as Component;
			if (comp != null && !(comp is Transform))
			{
				comp.gameObject.components.Remove(comp);
			}
		}

		// Each type's methods by name and argument count, looked up once.
		static Dictionary<string, MethodInfo> found = new Dictionary<string, MethodInfo>();

		static MethodInfo Find(Type t, string method, int args)
		{
			string key = t.FullName + ":" + method + ":" + args;
			MethodInfo m;
			if (!found.TryGetValue(key, out m))
			{
				found[key] = m = Lookup(t, method, args);
			}
			return m;
		}

		static MethodInfo Lookup(Type t, string method, int args)
		{
			for (; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == method && m.GetParameters().Length == args)
					{
						return m;
					}
				}
			}
			return null;
		}

		// Finds a method by name, with one argument or none, as Unity's messages do; false if there is none.
		internal static bool Call(Component target, string method, object value)
		{
			MethodInfo m = Find(target.GetType(), method, 1);
			Type p = m == null ? null : m.GetParameters()[0].ParameterType;
			if (m == null || (value == null ? p.IsValueType : !p.IsInstanceOfType(value)))
			{
				m = Find(target.GetType(), method, 0) ?? m;
			}
			if (m == null)
			{
				return false;
			}
			object result = Run(target, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			if (result is IEnumerator && target is MonoBehaviour)
			{
				StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			}
			return true;
		}

		internal static object Invoke(Component target, string method, object value)
		{
			MethodInfo m = Find(target.GetType(), method, value == null ? 0 : 1) ?? Find(target.GetType(), method, 1);
			return Run(target, m, m.GetParameters().Length == 0 ? null : new object[] { value });
		}

		static object Run(Component target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs an exception thrown by a script and goes on with the frame.
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.ForEach(c => c.finished |= c.owner == owner);
		}

		internal static void StopCoroutines(Behaviour owner)
		{
			if (owner is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)owner);
			}
		}

		// Steps the coroutine until its next yield; what it yields decides when it runs again.
		static void Resume(Coroutine c)
		{
			// Any yield other than a nested enumerator, WaitForSeconds, a Coroutine or WWW,
			// including WaitForEndOfFrame and WaitForFixedUpdate, resumes on the next Step, unlike
			// Unity, which resumes WaitForEndOfFrame at the end of the same frame.
			if (c.finished || Time.time < c.waitUntil || c.waitFor != null && !c.waitFor.finished || c.waitWww != null && !c.waitWww.isDone)
			{
				return;
			}
			c.waitFor = null;
			c.waitWww = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.finished = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds)
				{
					c.waitUntil = Time.time + ((WaitForSeconds)y).seconds - 0.0001f;
				}
				else if (y is Coroutine)
				{
					c.waitFor = (Coroutine)y;
				}
				else if (y is WWW)
				{
					c.waitWww = (WWW)y;
				}
				return;
			}
			c.finished = true;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class WaitForFixedUpdate : YieldInstruction
	{
	}
}
