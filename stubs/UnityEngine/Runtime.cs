// Stand-ins for Unity's Time, Input, Application, PlayerPrefs, Debug and Social: game time and
// timeScale, the one pointer the host moves, the system language, scene loads, a PlayerPrefs JSON
// file (named by the environment variable PLAYERPREFS, default playerprefs.json) and a sign-in
// that answers success.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static float now;
		internal static float delta = Engine.FrameTime;
		static float scale = 1;

		public static float deltaTime { get { return delta; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0, value); }
		}
	}

	public enum KeyCode
	{
		Mouse0 = 323
	}

	public static class Input
	{
		internal static bool held;
		internal static bool wasHeld;
		internal static bool pressed;
		internal static Vector3 pointer;

		public static bool multiTouchEnabled { get; set; }
		public static Vector3 mousePosition { get { return pointer; } }

		internal static void Reset()
		{
			held = wasHeld = pressed = false;
			pointer = Vector3.zero;
		}

		internal static void BeginFrame()
		{
			wasHeld = held;
			held = pressed;
		}

		/// <summary>
		/// These ignore the key and report the host's one pointer for any key, where Unity checks
		/// the key given.
		/// </summary>
		public static bool GetKey(KeyCode key) { return held; }
		public static bool GetKeyDown(KeyCode key) { return held && !wasHeld; }
		public static bool GetKeyUp(KeyCode key) { return !held && wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public static class Application
	{
		internal static string level = "";
		internal static SystemLanguage language = SystemLanguage.English;

		public static SystemLanguage systemLanguage { get { return language; } }
		public static string loadedLevelName { get { return level; } }

		/// <summary>
		/// The scene loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		/// <summary>
		/// Prints the address to standard output instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		/// <summary>
		/// Nothing is drawn here, so the screenshot is a blank white PNG of the fixed screen's size.
		/// </summary>
		public static void CaptureScreenshot(string filename)
		{
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + Camera.Width];
				for (int i = 1; i < row.Length; i++) row[i] = 255;
				for (int y = 0; y < Camera.Height; y++) z.Write(row, 0, row.Length);
			}
			using (FileStream f = File.Create(filename))
			{
				f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(f, "IHDR", new byte[] { 0, 0, Camera.Width >> 8, Camera.Width & 255, 0, 0, Camera.Height >> 8, Camera.Height & 255, 8, 0, 0, 0, 0 });
				Chunk(f, "IDAT", pixels.ToArray());
				Chunk(f, "IEND", new byte[0]);
			}
			Console.WriteLine("[screenshot] " + filename);
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xffffffff;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			Big(s, (uint)data.Length);
			s.Write(body, 0, body.Length);
			Big(s, ~crc);
		}

		static void Big(Stream s, uint v)
		{
			s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		internal static string Path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json"; }
		}

		internal static Dictionary<string, JsonElement> All
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(Path)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path))
						: new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		internal static void Reset()
		{
			values = null;
		}

		static void Set(string key, object value)
		{
			All[key] = JsonSerializer.SerializeToElement(value);
			// Writes the whole file on every set, while Unity writes on PlayerPrefs.Save or on
			// quitting.
			File.WriteAllText(Path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		internal static void SetFloat(string key, float value) { Set(key, value); }

		public static int GetInt(string key)
		{
			return All.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : 0;
		}

		internal static float GetFloat(string key)
		{
			return All.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : 0;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return All.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		/// <summary>
		/// Signs in at once and always reports success, where Unity waits for the platform's social
		/// service.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Console.WriteLine("[social] signed in");
			callback(true);
		}
	}
}
