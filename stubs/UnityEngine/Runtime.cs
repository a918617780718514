// Plain stand-in of the Unity engine (not the engine): input, screen, time, application,
// player prefs, log and GUI, with only the members the game's scripts and the start call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		Mouse0
	}

	// The start sets the keys and the mouse for the next frame; they are cleared after it.
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width = 480;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Application
	{
		// The folder that holds the packaged files.
		public static string dataPath { get { return System.AppContext.BaseDirectory.TrimEnd ('/'); } }

		public static string persistentDataPath = Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), "unity-game");

		// Ends the start's loop, not the process.
		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	// Kept as key=value lines in a file under persistentDataPath.
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Load ()
		{
			if (!File.Exists (FilePath))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (FilePath).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]));
		}

		public static bool HasKey (string key)
		{
			return Load ().ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			int value;
			Load ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Load ();
			prefs [key] = value;
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public static class GUI
	{
		public static void Label (Rect position, string text)
		{
			System.Console.WriteLine (text);
		}
	}
}
