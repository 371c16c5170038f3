// Stand-in for the device side of the engine: Time, Screen, Input and Touch (fed by Engine),
// PlayerPrefs (kept in a text file in the data folder), Resources, Application, Handheld and
// Debug. What a device would show, open or feel is printed as one short line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public enum SystemLanguage { English, Korean, French, Japanese }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float smoothDeltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1;

		// Unscaled, and it also runs while the application is paused.
		public static float realtimeSinceStartup { get; internal set; }
	}

	// 720 x 1280, turned while the orientation is LandscapeLeft.
	public static class Screen
	{
		public static int width { get { return orientation == ScreenOrientation.LandscapeLeft ? 1280 : 720; } }

		public static int height { get { return orientation == ScreenOrientation.LandscapeLeft ? 720 : 1280; } }

		public static ScreenOrientation orientation { get; set; }

		public static int sleepTimeout { get; set; }
	}

	public struct Touch
	{
		public Touch (Vector2 position, TouchPhase phase)
		{
			this.position = position;
			this.phase = phase;
		}

		public Vector2 position { get; }

		public TouchPhase phase { get; }
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static bool back;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		// True in the frame in which the first touch begins.
		public static bool GetButtonDown (string button)
		{
			return button == "Fire1" && touches.Length > 0 && touches [0].phase == TouchPhase.Began;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return key == KeyCode.Escape && back;
		}
	}

	// Every key is written by Save to prefs.txt in the data folder and read back on first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		// The data folder: GAME_DATA, else "data" under the working directory.
		internal static string folder ()
		{
			string dir = Environment.GetEnvironmentVariable ("GAME_DATA");
			dir = string.IsNullOrEmpty (dir) ? Path.Combine (Environment.CurrentDirectory, "data") : dir;
			Directory.CreateDirectory (dir);
			return dir;
		}

		static Dictionary<string, string> all ()
		{
			if (values == null) {
				values = new Dictionary<string, string> ();
				string file = Path.Combine (folder (), "prefs.txt");
				if (File.Exists (file)) {
					foreach (string line in File.ReadAllLines (file)) {
						int tab = line.IndexOf ('\t');
						if (tab > 0) {
							values [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
					}
				}
			}
			return values;
		}

		// Values are kept with a letter for their type: i, f or s.
		static string get (string key, char type)
		{
			string v;
			return all ().TryGetValue (key, out v) && v.Length > 0 && v [0] == type ? v.Substring (1) : null;
		}

		public static int GetInt (string key)
		{
			string v = get (key, 'i');
			return v == null ? 0 : int.Parse (v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key)
		{
			string v = get (key, 'f');
			return v == null ? 0 : float.Parse (v, CultureInfo.InvariantCulture);
		}

		public static string GetString (string key)
		{
			return get (key, 's') ?? string.Empty;
		}

		public static void SetInt (string key, int value)
		{
			all () [key] = "i" + value.ToString (CultureInfo.InvariantCulture);
		}

		public static void SetFloat (string key, float value)
		{
			all () [key] = "f" + value.ToString ("R", CultureInfo.InvariantCulture);
		}

		public static void SetString (string key, string value)
		{
			all () [key] = "s" + value.Replace ("\n", " ");
		}

		public static void DeleteAll ()
		{
			all ().Clear ();
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in all ()) {
				lines.Add (pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines (Path.Combine (folder (), "prefs.txt"), lines);
		}
	}

	public static class Resources
	{
		// The asset the start registered under that name, else null.
		public static Object Load (string name)
		{
			return Engine.load (name);
		}
	}

	public static class Application
	{
		// From the process's UI culture, as a device's language setting.
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "ko":
					return SystemLanguage.Korean;
				case "fr":
					return SystemLanguage.French;
				case "ja":
					return SystemLanguage.Japanese;
				default:
					return SystemLanguage.English;
				}
			}
		}

		// Reachable unless set otherwise.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		// Switches at the end of the frame.
		public static void LoadLevel (string name)
		{
			Engine.nextScene = name;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}

		// Ends the run after the frame, writing PlayerPrefs.
		public static void Quit ()
		{
			Engine.quit = true;
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Console.WriteLine ("vibrate");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
			Console.Error.WriteLine ("ray " + start + " " + dir);
		}
	}
}
