// Stand-in for Unity's platform services: Time, Debug, Input, Resources, PlayerPrefs (kept in a file),
// Application and SceneManager (scenes registered by the host), Screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		static float scaledDelta;
		internal static bool inFixedStep;

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			// Advances by the frame's given delta rather than by wall-clock time as in Unity.
			realtimeSinceStartup += dt;
			scaledDelta = dt * timeScale;
			time += scaledDelta;
		}
		internal static void Reset()
		{
			timeScale = 1f; fixedDeltaTime = 0.02f; time = 0f; unscaledDeltaTime = 0f; unscaledTime = 0f;
			realtimeSinceStartup = 0f; frameCount = 0; scaledDelta = 0f; inFixedStep = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write("" + message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		static void Write(string line) { Engine.Write(line); }
	}

	/// <summary>
	/// Only these two keys exist here, while Unity's KeyCode has a member for each key.
	/// </summary>
	public enum KeyCode { None, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<string> keysDown = new HashSet<string>();
		static bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// Host side: what the player does in the coming frame.
		public static void PressKey(string name) { keysDown.Add(name.ToLowerInvariant()); }
		public static void PressMouse(int button, Vector3 position) { mousePosition = position; mouseDown[button] = true; }
		public static void ReleaseMouse(int button, Vector3 position) { mousePosition = position; mouseUp[button] = true; }
		public static void SetTouch(Vector2 position, TouchPhase phase) { touches.Clear(); touches.Add(new Touch { position = position, phase = phase }); }

		internal static void EndFrame()
		{
			keysDown.Clear();
			for (int i = 0; i < 3; i++) { mouseDown[i] = false; mouseUp[i] = false; }
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++) { Touch t = touches[i]; t.phase = TouchPhase.Stationary; touches[i] = t; }
		}
		internal static void Reset() { keysDown.Clear(); touches.Clear(); mouseDown = new bool[3]; mouseUp = new bool[3]; mousePosition = Vector3.zero; }
	}

	public static class Resources
	{
		static Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Host side: what the editor would have put under Resources/ at this path.</summary>
		public static void Register(string path, Func<GameObject> build) { builders[path] = () => Engine.BuildAsset(build); }
		public static void Register(string path, Func<Object> build) { builders[path] = build; }

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			Func<Object> build;
			if (!builders.TryGetValue(path, out build)) return null;
			return loaded[path] = build();
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		internal static void Reset() { builders.Clear(); loaded.Clear(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static void SetInt(string key, int value) { values[key] = "i" + value; }
		public static void SetFloat(string key, float value) { values[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { values[key] = "s" + value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v; return values.TryGetValue(key, out v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v; return values.TryGetValue(key, out v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return values.TryGetValue(key, out v) && v[0] == 's' ? v.Substring(1) : defaultValue; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}
		/// <summary>Reads the saved file again, as a new start of the player does.</summary>
		public static void Reload()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[Uri.UnescapeDataString(line.Substring(0, eq))] = Uri.UnescapeDataString(line.Substring(eq + 1));
			}
		}
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>Set by the environment variable UNITY_PERSISTENT_DATA_PATH, else the working folder.</summary>
		public static string persistentDataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory();
		// The game's data folder, "<folder>/Assets" as in Unity, here inside the persistent data folder.
		public static string dataPath { get { return Path.Combine(persistentDataPath, "Assets"); } }
		/// <summary>
		/// Fixed at LinuxPlayer whatever machine runs it, while Unity reports the actual platform.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get { return Engine.SceneIndex; } }
		public static string loadedLevelName { get { return Engine.currentScene; } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void LoadLevel(int index) { Engine.RequestScene(Engine.SceneName(index)); }
		/// <summary>
		/// Only logs the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain writable fields with a fixed size, while Unity's are read-only and give the real
		/// screen resolution.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(Engine.SceneName(sceneBuildIndex)); }
	}
}
