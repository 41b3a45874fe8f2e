// The host-facing side of the engine stand-in, for the example program and the tests: it does what
// Unity's editor and player do around the scripts (builds scene objects and prefabs, registers the
// scenes, runs frames, moves the pointer, sends messages, pauses and quits).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Starts an empty world: no objects, no scenes, game time 0, PlayerPrefs read again from
		/// their file.
		/// </summary>
		public static void Reset(int seed)
		{
			Engine.Reset();
			PlayerPrefs.Reset();
			Random.rng = new System.Random(seed);
			Application.language = SystemLanguage.English;
			AudioListener.volume = 1;
		}

		public static void Scene(string name, Action builder)
		{
			Engine.scenes[name] = builder;
		}

		/// <summary>
		/// Loads the scene at the end of this frame and runs the new scene's first frame.
		/// </summary>
		public static void Load(string name)
		{
			Application.LoadLevel(name);
			Frame();
			Frame();
		}

		public static string Level { get { return Application.level; } }
		public static List<string> Errors { get { return Engine.errors; } }

		public static void Frame()
		{
			Engine.Frame();
		}

		/// <summary>
		/// Runs frames until that much game time has passed.
		/// </summary>
		public static void Wait(float seconds)
		{
			float end = Time.now + seconds;
			do
			{
				Frame();
			}
			while (Time.now < end - 1e-5f);
		}

		public static GameObject Make(string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject(name, parent == null ? null : parent.transform, false);
			go.self = active;
			return go;
		}

		/// <summary>
		/// A prefab stays out of the scene: it is not found, not updated, and only its copies live.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, null, true);
		}

		/// <summary>
		/// A collider of that size (a sphere's too, as its box), centred on the object or raised by
		/// lift.
		/// </summary>
		public static T Box<T>(GameObject go, float x, float y, float z, bool trigger = false, float lift = 0) where T : Collider, new()
		{
			T c = go.AddComponent<T>();
			c.size = new Vector3(x, y, z);
			c.center = new Vector3(0, lift, 0);
			c.isTrigger = trigger;
			return c;
		}

		public static void Place(GameObject go, float x, float y, float z)
		{
			go.transform.position = new Vector3(x, y, z);
		}

		public static void Turn(GameObject go, float x, float y, float z)
		{
			go.transform.rotation = Quaternion.Euler(x, y, z);
		}

		public static void Language(SystemLanguage language)
		{
			Application.language = language;
		}

		/// <summary>
		/// Puts the pointer down there for two frames, the shortest a finger touches.
		/// </summary>
		public static void Press(float x, float y)
		{
			Input.pointer = new Vector3(x, y, 0);
			Input.pressed = true;
			Frame();
			Frame();
		}

		/// <summary>
		/// Moves the held pointer in a straight line over six frames, then holds it there for four,
		/// as a finger would. NGUI tells a dragged object each frame's move (OnDrag).
		/// </summary>
		public static void Move(float x, float y, GameObject dragged = null)
		{
			Vector3 from = Input.pointer;
			for (int i = 1; i <= 10; i++)
			{
				Vector3 was = Input.pointer;
				Input.pointer = Vector3.Lerp(from, new Vector3(x, y, 0), i / 6f);
				if (dragged != null && i <= 6) Send(dragged, "OnDrag", new Vector2(Input.pointer.x - was.x, Input.pointer.y - was.y));
				Frame();
			}
		}

		public static void Release()
		{
			Input.pressed = false;
			Frame();
		}

		public static Vector3 Pointer { get { return Input.pointer; } }

		/// <summary>
		/// Where an object is on the screen, through the main camera; null without one.
		/// </summary>
		public static Vector3? ScreenPoint(GameObject go)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Collider col = go.GetComponent<Collider>();
			Vector3 p = go.transform.position;
			if (col != null)
			{
				col.Box(out Vector3 min, out Vector3 max);
				p = (min + max) * 0.5f;
			}
			return cam.WorldToScreenPoint(p);
		}

		/// <summary>
		/// SendMessage: calls the method on every script of the object, private ones too. As in
		/// Unity, scripts that have not started yet start first.
		/// </summary>
		public static void Send(GameObject go, string method, object arg = null)
		{
			Engine.Starts();
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, method, arg == null ? null : new[] { arg }, true);
			}
		}

		public static void Pause(bool paused)
		{
			Everyone("OnApplicationPause", paused);
			Frame();
		}

		public static void Quit()
		{
			Everyone("OnApplicationQuit", null);
		}

		static void Everyone(string message, object arg)
		{
			foreach (Component c in Engine.live.ToArray())
			{
				if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, message, arg == null ? null : new[] { arg }, true);
			}
		}

		/// <summary>
		/// The scene's objects, inactive ones too, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return Engine.objects.Where(go => !go.destroyed).ToList(); }
		}

		public static bool Active(GameObject go)
		{
			return go.activeInHierarchy;
		}

		public static GameObject FindAny(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && !go.destroyed);
		}

		public static string State(Animator anim)
		{
			return anim.state;
		}

		public static bool Flag(Animator anim, string name)
		{
			return anim.bools.TryGetValue(name, out bool on) && on;
		}

		public static IEnumerable<KeyValuePair<string, string>> Prefs
		{
			get { return PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString())); }
		}
	}
}
