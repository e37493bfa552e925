// Stand-in for the Unity engine's saved settings, application, time, input, screen, random numbers
// and log. What the device would do (open a page, quit) is recorded for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Kept in memory for as long as the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static IReadOnlyDictionary<string, int> saved
		{
			get { return ints; }
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		internal static int requested = -1;
		public static int loadedLevel { get; internal set; }
		public static string openedURL { get; internal set; }
		public static bool quit { get; internal set; }

		/// <summary>
		/// The scene with that build index replaces the loaded one at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			requested = index;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		public static void Quit()
		{
			quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// The frame's length times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }

		/// <summary>
		/// Scaled time since the start.
		/// </summary>
		public static float time { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}
