// A game for one test: its own PlayerPrefs and NCMB files in a fresh folder, booted through the
// example's session and scene builders, with what it prints kept for the test to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "granny-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly Session session;
	int seen;

	/// <summary>
	/// Boots with these PlayerPrefs already saved (none: a first run).
	/// </summary>
	public Game(object prefs = null, int seed = 1)
	{
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(dir, "prefs.json"));
		Environment.SetEnvironmentVariable("NCMB_STORE", Path.Combine(dir, "ncmb.json"));
		if (prefs != null) File.WriteAllText(Path.Combine(dir, "prefs.json"), JsonSerializer.Serialize(prefs));
		Console.SetOut(output);
		session = new Session(output);
		session.Boot(seed);
		Run();
	}

	/// <summary>
	/// A save after the first run, with these keys on top.
	/// </summary>
	public static object Saved(object extra = null)
	{
		Dictionary<string, object> prefs = new Dictionary<string, object> { ["st_start01"] = 1, ["b_score"] = 1, ["boll_kosu"] = 1, ["soubi1"] = 1, ["pri_rk1"] = 1, ["ougisyo"] = 1 };
		if (extra != null)
		{
			foreach (var p in extra.GetType().GetProperties()) prefs[p.Name] = p.GetValue(extra);
		}
		return prefs;
	}

	/// <summary>
	/// A save of a player who has finished the home's tutorial and was last here a moment ago.
	/// </summary>
	public static object Home(object extra = null)
	{
		Dictionary<string, object> prefs = (Dictionary<string, object>)Saved(extra);
		prefs.TryAdd("main_tuto", 100);
		prefs.TryAdd("main_tuto_rock", 1);
		prefs.TryAdd("main_takara_rock", 1);
		prefs.TryAdd("k_startDateTime", DateTime.Now.Ticks.ToString());
		return prefs;
	}

	/// <summary>
	/// Puts these Score rows (name, score) on the ranking server.
	/// </summary>
	public void Ranked(params (string name, int score)[] rows)
	{
		File.WriteAllText(Store, JsonSerializer.Serialize(new { Score = rows.Select((r, i) => new Dictionary<string, object> { ["objectId"] = "row" + i, ["name"] = r.name, ["score"] = r.score }) }));
	}

	/// <summary>
	/// The Score rows on the ranking server, as name=score.
	/// </summary>
	public string[] Rows()
	{
		if (!File.Exists(Store)) return new string[0];
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Store)))
		{
			return doc.RootElement.GetProperty("Score").EnumerateArray().Select(r => r.GetProperty("name").GetString() + "=" + r.GetProperty("score")).ToArray();
		}
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Run(params string[] lines)
	{
		foreach (string line in lines) session.Run(line);
		string all = output.ToString();
		string said = all.Substring(seen);
		seen = all.Length;
		return said;
	}

	string Store { get { return Path.Combine(dir, "ncmb.json"); } }

	/// <summary>
	/// Makes the ranking server's store unreadable.
	/// </summary>
	public void BreakStore()
	{
		File.WriteAllText(Store, "{ broken");
	}

	public score_t Score { get { return Find("score").GetComponent<score_t>(); } }

	public static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Host.FindAny(name);
	}

	public static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null;
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Host.Errors);
		Directory.Delete(dir, true);
	}
}
