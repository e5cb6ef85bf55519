// Stand-in for the Unity engine's static services (UnityEngine, a host that is not rebuilt here):
// time, keys, scene loading, the player's log, saved preferences and the device's settings. What a
// player would see or hear is printed on standard output, a line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static string keyDown;

		public static bool GetKeyDown(string name)
		{
			return keyDown == name;
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.LoadAtFrameEnd(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadAtFrameEnd(name);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("Open URL " + url);
		}

		public static void Quit()
		{
			Engine.Print("Quit");
			Engine.quitting = true;
		}
	}

	// Unity's player writes its log to a file; this one is Player.log in the working directory.
	public static class Debug
	{
		public static void Log(object message)
		{
			File.AppendAllText("Player.log", message + Environment.NewLine);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, a key=value line each.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> Values
		{
			get
			{
				if (saved == null)
				{
					saved = new Dictionary<string, string>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							int split = line.IndexOf('=');
							if (split > 0)
								saved[line.Substring(0, split)] = line.Substring(split + 1);
						}
				}
				return saved;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum AndroidActivityIndicatorStyle
	{
		InversedLarge
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle)
		{
			style = indicatorStyle;
		}

		public static void StartActivityIndicator()
		{
			Engine.Print("Activity indicator started (" + style + ")");
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
