// Stand-in for the Unity engine (UnityEngine): application, input, time, screen, saved preferences, log,
// achievements service and immediate-mode GUI, only the members that src/ calls. Each outside effect
// (quit, URL, achievements service) says what it did through Debug.Log; the GUI keeps what a frame draws.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum SystemLanguage { English, Russian }
	public enum KeyCode { Escape, M, Menu }

	public static class Application
	{
		public static string persistentDataPath;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }
		public static SystemLanguage systemLanguage
		{
			// Any UI culture other than Russian gives English here, while Unity reports many more
			// languages.
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}
		public static void LoadLevel(int index) { Engine.loading = index; }
		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Engine.scenes, name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded");
			else Engine.loading = index;
		}
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run, while Unity's PlayerPrefs keeps them on disk
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	// The host holds buttons and keys by name and sets the pointer.
	public static class Input
	{
		public static Vector3 mousePosition;
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
		public static void Hold(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		internal static void EndFrame() { last = new HashSet<string>(held); }
		internal static void Reset() { held.Clear(); last.Clear(); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonUp(string name) { return last.Contains(name) && !held.Contains(name); }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !last.Contains(key.ToString()); }
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is a fixed 0.02 here and ignores timeScale. In Unity it is each frame's real
		/// time, scaled by timeScale.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); Engine.log.Add(message.ToString()); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
	}

	// The achievements service is not rebuilt: a report says what it reports and succeeds.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Achievement " + achievementID + " reported at " + progress + "%");
			callback(true);
		}
	}

	// What a frame draws is kept (kind, rect on screen, text); a button is pressed when the host's click lies in it.
	public static class GUI
	{
		public static int depth;
		public static GUISkin skin;
		public static Vector2? click;
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		static readonly Stack<Rect> groups = new Stack<Rect>();
		static Rect Top { get { return groups.Count > 0 ? groups.Peek() : new Rect(0, 0, Screen.width, Screen.height); } }
		static bool Overlap(Rect a, Rect b) { return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height; }
		static bool Show(string kind, Rect r, string text)
		{
			Rect top = Top;
			r = new Rect(r.x + top.x, r.y + top.y, r.width, r.height);
			if (!Overlap(r, top) || !Overlap(r, new Rect(0, 0, Screen.width, Screen.height))) return false;
			drawn.Add((kind, r, text));
			return click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
		}
		public static void Box(Rect position, string text, GUIStyle style = null) { Show("Box", position, text); }
		public static bool Button(Rect position, string text, GUIStyle style = null) { return Show("Button", position, text); }
		public static void Label(Rect position, string text, GUIStyle style = null) { Show("Label", position, text); }
		public static void DrawTexture(Rect position, Texture2D image) { Show("Texture", position, image?.name); }
		public static void BeginGroup(Rect position) { Rect top = Top; groups.Push(new Rect(position.x + top.x, position.y + top.y, position.width, position.height)); }
		public static void EndGroup() { groups.Pop(); }
	}
}
