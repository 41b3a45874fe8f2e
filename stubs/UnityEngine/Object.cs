// Stand-in for Unity's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour,
// GameObject): names, tags, activity, components, Find, Instantiate as a deep copy, Destroy at the
// end of the frame, DontDestroyOnLoad, Invoke and coroutines. The frame loop itself is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? ((Object)c.gameObject).objName : objName; }
			set { if (this is Component c) ((Object)c.gameObject).objName = value; else objName = value; }
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Engine.Clone(src);
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[src.components.IndexOf((Component)(Object)original)];
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// As in Unity, an object that has been destroyed compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			// Gives the short type name, so a cube prints as "Cube (GameObject)", where Unity uses
			// the full name, "Cube (UnityEngine.GameObject)".
			return name + " (" + GetType().Name + ")";
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		/// <summary>
		/// Engine components copy their state to a clone here; scripts get their fields copied by
		/// Engine.Clone.
		/// </summary>
		internal virtual void CopyTo(Component copy)
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		/// <summary>
		/// Setting this only flips the flag in this stub, while Unity also calls OnEnable or
		/// OnDisable on the script.
		/// </summary>
		public bool enabled
		{
			get { return on; }
			set { on = value; }
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float readyTime;
		internal int readyFrame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null, false));
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, new[] { value }, false));
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time, order = Engine.invokeOrder++ });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal bool inScene;
		internal bool kept;
		string tagName = "Untagged";

		public GameObject(string name) : this(name, null, false)
		{
		}

		internal GameObject(string name, Transform parent, bool prefab)
		{
			this.name = name;
			inScene = parent != null ? parent.gameObject.inScene : !prefab;
			Transform t = new Transform();
			t.owner = this;
			components.Add(t);
			if (parent != null) t.SetParentLocal(parent);
			if (inScene) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tagName; }
			set { tagName = value; }
		}

		public bool activeSelf { get { return self; } }

		internal bool activeInHierarchy
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			self = value;
			if (!inScene || was == activeInHierarchy) return;
			if (value) Engine.Awaken(this);
			else Engine.routines.RemoveAll(c => c.owner.gameObject.transform.IsUnder(transform));
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return default(T);
		}

		/// <summary>
		/// Collects from every child, active or not, where Unity's call without arguments skips
		/// inactive ones.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			foreach (Component c in go.components)
			{
				if (c is T t) found.Add(t);
			}
			foreach (Transform child in go.transform.children)
			{
				Collect(child.gameObject, found);
			}
		}

		/// <summary>
		/// Matches the whole name exactly in this stub, while Unity also accepts a path such as
		/// "Parent/Child".
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && !go.destroyed && go.activeInHierarchy).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (inScene)
			{
				Engine.live.Add(c);
				if (c is MonoBehaviour m && activeInHierarchy) Engine.Awake(m);
			}
			return c;
		}
	}
}
