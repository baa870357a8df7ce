// Stand-in for the Unity engine: input as the device gives it (set through Host), saved settings,
// scene loading and time, written from what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys are known by name ("e", "escape"). What is pressed or released holds for one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		internal static bool mouseHeld, mouseReleased;
		internal static Vector3 mouse, tilt;
		internal static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyDown(string name)
		{
			return pressed.Contains(name);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseReleased;
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static Vector3 acceleration { get { return tilt; } }
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			mouseReleased = false;
			touches.Clear();
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>A load happens at the end of the frame; Quit and OpenURL are recorded in Host.</summary>
	public static class Application
	{
		internal static int level;
		internal static string levelName = "";

		public static int loadedLevel { get { return level; } }
		public static string loadedLevelName { get { return levelName; } }

		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Host.pendingLevel = Host.Scenes[index];
		}

		public static void Quit()
		{
			Host.Quitted = true;
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>Frames last 1/60 s; inside FixedUpdate and physics messages deltaTime is the fixed step.</summary>
	public static class Time
	{
		internal static bool inFixed;
		internal static float frameDelta, time, realtime, sinceLoad;
		public static float timeScale = 1;

		public static float deltaTime { get { return inFixed ? Host.FixedStep : frameDelta; } }
		public static float timeSinceLevelLoad { get { return sinceLoad; } }
	}
}
