// Stand-in for the Unity engine (UnityEngine): Time, Screen, Application, Debug and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Keeps frame time, screen size, application requests, log lines and PlayerPrefs as static
	/// state that the host advances with Time.Advance and clears with Reset. PlayerPrefs reads its
	/// file on first use, reads it again after Path changes, and rewrites it on Save only when a
	/// Set came after the last save.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; }
		internal static void Reset() { deltaTime = 0; time = 0; timeScale = 1f; }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		/// <summary>The monitor's modes; the host may set them.</summary>
		public static Resolution[] resolutions { get; set; }
		/// <summary>
		/// Width and height change at once here, unlike Unity, where a resolution switch takes
		/// effect when the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void Reset()
		{
			SetResolution(1280, 720, true);
			resolutions = new[] { new Resolution { width = 1024, height = 768, refreshRate = 60 }, new Resolution { width = 1280, height = 720, refreshRate = 60 }, new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
		}
		static Screen() { Reset(); }
	}

	/// <summary>Quit and LoadLevel are recorded for the host to act on.</summary>
	public static class Application
	{
		public static bool QuitRequested { get; private set; }
		public static string LevelRequested { get; private set; }
		public static void Quit() { QuitRequested = true; PlayerPrefs.Save(); }
		public static void LoadLevel(string name) { LevelRequested = name; }
		public static void LoadLevel(int index) { LevelRequested = index.ToString(); }
		internal static void Reset() { QuitRequested = false; LevelRequested = null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings go into the same log as plain messages with nothing to mark them, unlike Unity,
		/// which records them as a separate log type.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
	}

	/// <summary>Values kept as text and saved to a file (PlayerPrefs.Path, by default "playerprefs.prefs"
	/// in the working folder, or the PLAYERPREFS_PATH environment variable) so a later run sees them.
	/// As in Unity, a key keeps the type it was last set as: a Get of another type returns the default.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;
		static bool dirty;

		public static string Path
		{
			get { return path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.prefs"; }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(Path))
					foreach (string line in File.ReadAllLines(Path, Encoding.UTF8))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}

		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s" + (value ?? "")); }
		static void Set(string key, string value) { Values[key] = value; dirty = true; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return int.TryParse(Get(key, 'i'), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return float.TryParse(Get(key, 'f'), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		// The value of a key set as the given type ('i', 'f' or 's'), else null.
		static string Get(string key, char type) { string v; return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void Save()
		{
			if (!dirty) return;
			dirty = false;
			var sb = new StringBuilder();
			foreach (var pair in Values) sb.Append(Escape(pair.Key)).Append('\t').Append(Escape(pair.Value)).Append('\n');
			File.WriteAllText(Path, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
