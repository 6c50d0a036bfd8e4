// Part of the plain stand-in for the Unity engine: time, input, screen, settings, resources and the immediate GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum SystemLanguage { Unknown, English, Polish, German, French, Spanish, Italian, Russian }

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;

		public static void LoadLevel(int index) { PlayerLoop.pendingLevel = index; }
		public static void LoadLevel(string name)
		{
			int index = PlayerLoop.levels.FindIndex(l => l.name == name);
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Save writes nothing here; Unity's PlayerPrefs.Save writes the values to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool touching;
		public static int touchCount => touching ? 1 : 0;
		/// <summary>
		/// The index is ignored and the phase is always Began, unlike Unity, which reports each
		/// touch's own phase.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };
		public static bool GetMouseButton(int button) => touching && button == 0;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier =>
			File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
		public static string deviceModel => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		/// <summary>An asset named after the file Resources/path.* beside the running assembly, or null.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, file + ".*").Any();
			return found ? new T { name = file } : null;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A button is pressed when the host clicked its label before this OnGUI.</summary>
	public static class GUILayout
	{
		internal static string clicked;
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(string style) { }
		public static void EndVertical() { }
		public static void Label(string text) { }
		public static void Space(float pixels) { }
		public static bool Button(string text) => text == clicked;
	}
}
