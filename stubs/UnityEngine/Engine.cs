// The engine stand-in's frame loop: lifecycle messages (Awake, Start, FixedUpdate, Update,
// LateUpdate), Invoke and coroutines on game time, Destroy at the end of the frame, scene loads
// through the builders the host registers, and the deep copy behind Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal long order;
		}

		internal const float FrameTime = 1f / 60f;
		internal const float FixedTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> live = new List<Component>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Action> later = new List<Action>();
		internal static List<Action> updates = new List<Action>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<string> errors = new List<string>();
		internal static string pendingLevel;
		internal static long invokeOrder;
		internal static int frame;
		internal static float fixedTime;
		static int building;
		static List<MonoBehaviour> waiting = new List<MonoBehaviour>();

		internal static void Reset()
		{
			foreach (GameObject go in objects) Kill(go);
			objects.Clear();
			live.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			later.Clear();
			updates.Clear();
			scenes.Clear();
			errors.Clear();
			waiting.Clear();
			pendingLevel = null;
			frame = 0;
			fixedTime = 0;
			Time.now = 0;
			Time.timeScale = 1;
			Application.level = "";
			Physics.Reset();
			Input.Reset();
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Calls a method by name, private ones too, as Unity's messages do. A missing method is
		/// ignored when quiet, and an exception in the script is reported and swallowed.
		/// </summary>
		internal static object Call(Component target, string name, object[] args, bool quiet)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null)
			{
				if (!quiet) Report(target, name, new MissingMethodException(target.GetType().Name, name));
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] given = null;
			if (ps.Length == 1)
			{
				object a = args != null && args.Length > 0 ? args[0] : null;
				given = new[] { a == null || ps[0].ParameterType.IsInstanceOfType(a) ? a : Convert.ChangeType(a, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
			}
			try
			{
				return m.Invoke(target, given);
			}
			catch (TargetInvocationException e)
			{
				Report(target, name, e.InnerException);
				return null;
			}
		}

		static void Report(Component target, string name, Exception e)
		{
			string text = e.GetType().Name + " in " + target.GetType().Name + "." + name + " on " + target.name + ": " + e.Message;
			errors.Add(text + "\n" + e.StackTrace);
			Console.Error.WriteLine(text);
		}

		internal static bool Runs(MonoBehaviour m)
		{
			return !m.destroyed && m.on && m.gameObject.activeInHierarchy;
		}

		internal static void Awake(MonoBehaviour m)
		{
			if (m.awoken) return;
			if (building > 0)
			{
				if (!waiting.Contains(m)) waiting.Add(m);
				return;
			}
			m.awoken = true;
			Call(m, "Awake", null, true);
		}

		internal static void Awaken(GameObject go)
		{
			foreach (Component c in go.GetComponentsInChildren<Component>())
			{
				if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Awake(m);
			}
		}

		static void Build(Action work)
		{
			building++;
			try
			{
				work();
			}
			finally
			{
				building--;
			}
			if (building > 0) return;
			List<MonoBehaviour> now = new List<MonoBehaviour>(waiting);
			waiting.Clear();
			foreach (MonoBehaviour m in now)
			{
				if (!m.destroyed && m.gameObject.activeInHierarchy) Awake(m);
			}
		}

		internal static GameObject Clone(GameObject src)
		{
			GameObject copy = null;
			Build(() =>
			{
				Dictionary<object, object> pairs = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				copy = CopyTree(src, null, pairs);
				copy.name = src.name + "(Clone)";
				copy.transform.position = src.transform.position;
				copy.transform.rotation = src.transform.rotation;
				Func<object, object> map = o => o != null && pairs.TryGetValue(o, out object to) ? to : o;
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(pairs))
				{
					if (pair.Key is Component c) Fill(c, (Component)pair.Value, map);
				}
			});
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> pairs)
		{
			GameObject go = new GameObject(src.name, parent, false);
			go.tag = src.tag;
			go.self = src.self;
			pairs[src] = go;
			pairs[src.transform] = go.transform;
			src.transform.CopyTo(go.transform);
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
				pairs[src.components[i]] = c;
				go.Add(c);
			}
			foreach (Transform child in src.transform.children)
			{
				CopyTree(child.gameObject, go.transform, pairs);
			}
			return go;
		}

		static readonly HashSet<Type> bases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		/// <summary>
		/// Copies a component's fields to its copy; a reference to anything inside the copied
		/// hierarchy is pointed at its copy, in arrays and lists too.
		/// </summary>
		static void Fill(Component src, Component dst, Func<object, object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).on = b.on;
			for (Type t = src.GetType(); !bases.Contains(t); t = t.BaseType)
			{
				// Every instance field is copied, private and unserialized ones too, down to the
				// engine base classes. Unity's Instantiate copies only serialized fields and
				// leaves the rest at the values the constructor and initializers give.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
			src.CopyTo(dst);
		}

		static object Remap(object value, Func<object, object> map)
		{
			if (value is Array a && !(value is string))
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(map(b.GetValue(i)), i);
				return b;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in list) copy.Add(map(o));
				return copy;
			}
			return map(value);
		}

		internal static void Step(Coroutine c)
		{
			if (c.routine == null) return;
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(c.owner, "coroutine", e);
				more = false;
			}
			routines.Remove(c);
			if (!more) return;
			c.readyFrame = frame + 1;
			// Any yielded value other than WaitForSeconds resumes on the next frame's coroutine
			// pass, and that includes a yielded coroutine and WaitForFixedUpdate. Unity waits for
			// a yielded coroutine to finish and resumes WaitForFixedUpdate after the physics step.
			c.readyTime = c.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			routines.Add(c);
		}

		/// <summary>
		/// Loads a scene now: the scene's objects go (not those kept by DontDestroyOnLoad), then its
		/// builder makes the new ones.
		/// </summary>
		internal static void Load(string level)
		{
			if (!scenes.TryGetValue(level, out Action builder))
			{
				errors.Add("no scene " + level);
				Console.Error.WriteLine("no scene named " + level);
				return;
			}
			// Objects removed here are only marked destroyed, so their scripts get no OnDisable or
			// OnDestroy, though Unity calls both when a scene unloads.
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.kept) Kill(go);
			}
			Sweep();
			updates.Clear();
			Application.level = level;
			Build(builder);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed) go.transform.SetParentLocal(null);
		}

		static void Sweep()
		{
			objects.RemoveAll(go => go.destroyed);
			live.RemoveAll(c => c.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			routines.RemoveAll(c => c.owner.destroyed);
		}

		static void Each(string message)
		{
			foreach (Component c in live.ToArray())
			{
				if (c is MonoBehaviour m && m.started && Runs(m)) Call(m, message, null, true);
			}
		}

		internal static void Starts()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (Component c in live.ToArray())
				{
					if (c is MonoBehaviour m && !m.started && m.awoken && Runs(m))
					{
						m.started = true;
						again = true;
						Call(m, "Start", null, true);
					}
				}
			}
		}

		/// <summary>
		/// One frame: 1/60 s of game time times Time.timeScale.
		/// </summary>
		internal static void Frame()
		{
			frame++;
			float dt = FrameTime * Time.timeScale;
			Time.now += dt;
			Input.BeginFrame();
			Starts();
			while (fixedTime + FixedTime <= Time.now + 1e-6f)
			{
				fixedTime += FixedTime;
				Time.delta = FixedTime;
				Each("FixedUpdate");
				Physics.Simulate(FixedTime);
			}
			Time.delta = dt;
			Starts();
			Each("Update");
			foreach (Action a in updates.ToArray()) a();
			RunInvokes();
			foreach (Coroutine c in routines.ToArray())
			{
				if (routines.Contains(c) && c.readyFrame <= frame && c.readyTime <= Time.now && !c.owner.destroyed) Step(c);
			}
			Action[] due = later.ToArray();
			later.Clear();
			foreach (Action a in due) a();
			Each("LateUpdate");
			EndFrame();
		}

		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invokes)
				{
					if (i.due <= Time.now + 1e-6f && (next == null || i.due < next.due || (i.due == next.due && i.order < next.order))) next = i;
				}
				if (next == null) return;
				invokes.Remove(next);
				if (!next.owner.destroyed) Call(next.owner, next.method, null, false);
			}
		}

		static void EndFrame()
		{
			Object[] now = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in now)
			{
				if (o is GameObject go) Kill(go);
				else if (o is Component c && !(c is Transform))
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			Sweep();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}
	}
}
