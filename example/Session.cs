// The example's commands (see README.md): each one acts as the player or the editor's wiring would,
// then runs the frames that follow.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Session
{
	/// <summary>
	/// The writer that every usage line, warning and report from the commands goes to.
	/// </summary>
	readonly TextWriter output;

	// What each command needs after its name: the fewest words, and how they read.
	static readonly Dictionary<string, (int, string)> needs = new Dictionary<string, (int, string)>
	{
		// The count is the fewest words that must follow the command name. Run rejects a line
		// whose word total, name included, is not more than the count: "dragui b 5" has 3 words,
		// not more than 3, so it prints the usage.
		["scene"] = (1, "NAME"), ["click"] = (1, "NAME"), ["hold"] = (1, "NAME"), ["free"] = (1, "NAME"),
		["dragui"] = (3, "NAME DX DY"), ["type"] = (1, "NAME TEXT"), ["press"] = (1, "X Y or NAME"),
		["move"] = (2, "X Y"), ["event"] = (2, "NAME METHOD [ARG]"), ["wait"] = (1, "SECONDS"),
		["lang"] = (1, "ja or en"), ["get"] = (3, "NAME COMPONENT FIELD"),
	};

	public Session(TextWriter output)
	{
		this.output = output;
	}

	/// <summary>
	/// Registers the scenes and loads "boot", as the player does at launch, then runs the first
	/// frames, in which boot goes on to "start".
	/// </summary>
	public void Boot(int seed)
	{
		Host.Reset(seed);
		Scenes.Register();
		Host.Load("boot");
		Host.Wait(0.1f);
	}

	/// <summary>
	/// Runs one command; false after quit.
	/// </summary>
	public bool Run(string line)
	{
		// Splitting on a null separator array splits on any whitespace, and empty entries are
		// dropped, so runs of spaces or tabs act as one.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing and keep the session running.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		if (needs.TryGetValue(w[0], out (int count, string words) need) && w.Length <= need.count)
		{
			output.WriteLine(w[0] + " needs " + need.words);
			return true;
		}
		switch (w[0])
		{
			case "scene": Host.Load(w[1]); break;
			case "click": Message(w[1], "OnClick", null); break;
			case "hold":
				// hold sends OnPress true and runs a frame. Only if the object was found does it
				// put the pointer down, at its current place.
				if (Message(w[1], "OnPress", true)) Host.Press(Host.Pointer.x, Host.Pointer.y);
				break;
			case "free":
				if (Message(w[1], "OnPress", false)) Host.Release();
				break;
			case "dragui": DragUi(w[1], Number(w[2]), Number(w[3])); break;
			// type keeps the rest of the trimmed line after the name, inner spaces included: "type
			// name_input Old Granny" sets the text "Old Granny".
			case "type": Type(w[1], line.Trim().Substring(line.Trim().IndexOf(w[1]) + w[1].Length).Trim()); break;
			case "press": Press(w); break;
			case "move": Host.Move(Number(w[1]), Number(w[2])); break;
			case "release": Host.Release(); break;
			// An argument that parses as an int is sent as an int; anything else is sent as the
			// word itself.
			case "event": Message(w[1], w[2], w.Length > 3 ? Argument(w[3]) : null); break;
			case "wait": Host.Wait(Number(w[1])); break;
			case "pause": Host.Pause(true); break;
			case "resume": Host.Pause(false); break;
			case "quit":
				Host.Quit();
				return false;
			// Any word other than ja selects English.
			case "lang": Host.Language(w[1] == "ja" ? SystemLanguage.Japanese : SystemLanguage.English); break;
			case "show": Show(w.Skip(1).ToArray()); break;
			case "prefs":
				foreach (var p in Host.Prefs) output.WriteLine(p.Key + " = " + p.Value);
				break;
			case "get": Get(w[1], w[2], w[3]); break;
			default: output.WriteLine("unknown command: " + w[0]); break;
		}
		return true;
	}

	/// <summary>
	/// The invariant culture reads "0.5" the same on every machine. float.Parse throws
	/// FormatException on a word that is not a number.
	/// </summary>
	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static object Argument(string s)
	{
		return int.TryParse(s, out int n) ? (object)n : s;
	}

	/// <summary>
	/// GameObject.Find only finds active objects, so an inactive one counts here as missing.
	/// </summary>
	GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) output.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>
	/// Sends the message and then runs one frame, so the command's effects are visible to the next
	/// command. Returns false without a frame when the object is missing.
	/// </summary>
	bool Message(string name, string method, object arg)
	{
		GameObject go = Active(name);
		if (go == null) return false;
		Host.Send(go, method, arg);
		Host.Frame();
		return true;
	}

	/// <summary>
	/// A finger put down on NAME and dragged by (dx, dy): NAME gets OnDrag each frame, and the
	/// pointer stays down until `release`.
	/// </summary>
	void DragUi(string name, float dx, float dy)
	{
		// The pointer is pressed at the object's screen point only when it has one. The move is
		// then relative to wherever the pointer is, and it is passed go as the object being
		// dragged.
		GameObject go = Active(name);
		if (go == null) return;
		Vector3? p = Host.ScreenPoint(go);
		if (p != null) Host.Press(p.Value.x, p.Value.y);
		Host.Move(Host.Pointer.x + dx, Host.Pointer.y + dy, go);
	}

	void Type(string name, string text)
	{
		GameObject go = Active(name);
		if (go == null) return;
		go.GetComponent<UIInput>().label.text = text;
		Host.Frame();
	}

	void Press(string[] w)
	{
		// More than two words means screen coordinates, "press 100 200"; otherwise the word is an
		// object name.
		if (w.Length > 2)
		{
			Host.Press(Number(w[1]), Number(w[2]));
			return;
		}
		GameObject go = Active(w[1]);
		// A found object with no screen point gets a message and no press.
		Vector3? p = go == null ? null : Host.ScreenPoint(go);
		if (go != null && p == null) output.WriteLine("no camera to press through");
		if (p != null) Host.Press(p.Value.x, p.Value.y);
	}

	void Show(string[] names)
	{
		// With no names, the command lists the scene and then the text of every active UILabel.
		if (names.Length == 0)
		{
			output.WriteLine("scene " + Host.Level);
			foreach (GameObject go in Host.Objects)
			{
				UILabel label = go.GetComponent<UILabel>();
				if (label != null && Host.Active(go)) output.WriteLine("  " + go.name + ": " + label.text);
			}
			return;
		}
		foreach (string name in names)
		{
			// It falls back to Host.FindAny when Find returns null, so inactive objects can be
			// reported with their state.
			GameObject go = GameObject.Find(name) ?? Host.FindAny(name);
			if (go == null)
			{
				output.WriteLine(name + ": none");
				continue;
			}
			string text = name + ": " + (Host.Active(go) ? "active" : "inactive") + " at " + go.transform.position;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) text += ", text \"" + label.text + "\"";
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null) text += ", fill " + sprite.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
			Animator anim = go.GetComponent<Animator>();
			// An Animator with an empty state name prints "-".
			if (anim != null) text += ", animation " + (Host.State(anim) == "" ? "-" : Host.State(anim));
			output.WriteLine(text);
		}
	}

	void Get(string name, string component, string field)
	{
		GameObject go = GameObject.Find(name) ?? Host.FindAny(name);
		// GetComponentsInChildren also returns children's components, so the filter keeps only
		// those on go itself. It matches the short type name, so "UILabel" works without a
		// namespace.
		Component c = go == null ? null : go.GetComponentsInChildren<Component>().FirstOrDefault(x => x.gameObject == go && x.GetType().Name == component);
		if (c == null)
		{
			output.WriteLine(name + " has no " + component);
			return;
		}
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
		// The loop walks up the base types with DeclaredOnly, so private fields declared on a base
		// class are found too. A field wins over a property of the same name, and the most derived
		// declaration is the one reported.
		for (System.Type t = c.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, any | BindingFlags.DeclaredOnly);
			PropertyInfo p = f == null ? t.GetProperty(field, any | BindingFlags.DeclaredOnly) : null;
			if (f == null && p == null) continue;
			object v = f != null ? f.GetValue(c) : p.GetValue(c);
			output.WriteLine(name + " " + component + " " + field + " = " + Format(v));
			return;
		}
		output.WriteLine(component + " has no " + field);
	}

	static string Format(object v)
	{
		// A collection other than a string is formatted element by element and recursively, so an
		// int array {1, 2} prints "[1, 2]".
		if (v is System.Collections.IEnumerable list && !(v is string))
		{
			return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture) ?? "null";
	}
}
