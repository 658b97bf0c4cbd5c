// Stand-in for the Unity engine, which does not run here: objects, components, the hierarchy and
// the lifecycle messages (Awake, OnEnable, Start, Update, OnDisable), found by name as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destroy takes effect at once in this stub, unlike Unity, which delays the actual
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go) { go.Destroy(); }
			else if (o is Component c && c) { c.gameObject.Remove(c); }
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, unlike Unity, where new
			// GameObject(name) gets a plain Transform.
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is Behaviour b && activeInHierarchy) { b.Wake(); }
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) { Switch(value); }
		}
		// Children follow their parent's activation, unless they are inactive themselves.
		void Switch(bool on)
		{
			foreach (Behaviour b in GetComponents<Behaviour>()) { if (on) { b.Wake(); } else { b.Sleep(); } }
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active) { child.gameObject.Switch(on); }
			}
		}
		internal void Remove(Component c)
		{
			if (c is Behaviour b && activeInHierarchy) { b.Sleep(); }
			components.Remove(c);
			c.destroyed = true;
		}
		internal void Destroy()
		{
			foreach (Transform child in transform.children.ToArray()) { child.gameObject.Destroy(); }
			foreach (Component c in components.ToArray()) { Remove(c); }
			transform.parent = null;
			all.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) { _parent.children.Remove(this); }
				_parent = value;
				if (value != null) { value.children.Add(this); }
			}
		}
		/// <summary>
		/// World position here is the sum of local positions, ignoring the parents' rotation and
		/// scale, which Unity applies.
		/// </summary>
		public Vector3 position { get { return _parent == null ? localPosition : _parent.position + localPosition; } }
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			// Here anchoredPosition is simply local x and y, unlike Unity, where it is measured
			// from the anchors.
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		bool awake, live, started;

		internal void Wake()
		{
			if (!awake) { awake = true; Send("Awake"); }
			if (enabled && !live && gameObject.activeInHierarchy) { live = true; Send("OnEnable"); }
		}
		internal void Sleep()
		{
			if (live) { live = false; Send("OnDisable"); }
			PlayerLoop.Drop(this);
		}
		internal void Begin()
		{
			if (!started) { started = true; Send("Start"); }
		}
		// A message is any method of that name without parameters, private or public. As in
		// Unity, an exception in it is logged and the frame goes on.
		internal void Send(string message)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) { return; }
			try { m.Invoke(this, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// On an inactive object this stub silently starts nothing and returns nothing, unlike
			// Unity, which returns a Coroutine and logs an error when the object is inactive.
			if (gameObject.activeInHierarchy) { PlayerLoop.Start(this, routine); }
		}
		public void Invoke(string methodName, float time)
		{
			if (gameObject.activeInHierarchy) { PlayerLoop.Later(this, methodName, time); }
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's frame loop (this stand-in's own): frames of 0.02 s, each running Start, then
	// Update of enabled behaviours on active objects, then due coroutines and Invokes.
	public static class PlayerLoop
	{
		const float Step = 0.02f;
		static int frame;
		static readonly List<Routine> waiting = new List<Routine>();

		class Routine
		{
			public Behaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public string method;
			public float due;
			public int frame;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Step); n > 0; n--)
			{
				frame++;
				Time.time = frame * Step;
				Time.deltaTime = Step;
				Behaviour[] live = GameObject.all.ToArray().Where(g => g.activeInHierarchy)
					.SelectMany(g => g.GetComponents<Behaviour>()).Where(b => b.enabled).ToArray();
				foreach (Behaviour b in live) { if (b) { b.Begin(); } }
				foreach (Behaviour b in live) { if (b && b.enabled) { b.Send("Update"); } }
				foreach (Routine r in waiting.ToArray())
				{
					if (r.frame < frame && Time.time >= r.due - 0.001f && waiting.Remove(r)) { Resume(r); }
				}
			}
		}

		internal static void Start(Behaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			Resume(r);
		}
		internal static void Later(Behaviour owner, string method, float time)
		{
			waiting.Add(new Routine { owner = owner, method = method, due = Time.time + time, frame = frame });
		}
		internal static void Drop(Behaviour owner) { waiting.RemoveAll(r => r.owner == owner); }

		// Runs a coroutine to its next yield; a yielded IEnumerator runs nested, as in Unity.
		static void Resume(Routine r)
		{
			if (r.method != null) { r.owner.Send(r.method); return; }
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				try
				{
					if (!top.MoveNext()) { r.stack.Pop(); continue; }
				}
				catch (Exception e) { Debug.LogException(e); return; }
				if (top.Current is IEnumerator inner) { r.stack.Push(inner); continue; }
				WaitForSeconds wait = top.Current as WaitForSeconds;
				r.due = Time.time + (wait == null ? 0f : wait.seconds);
				r.frame = frame;
				waiting.Add(r);
				return;
			}
		}
	}
}
