// Stand-in for the Unity engine's player loop: the host runs the frames, presses the keys and lays
// out each scene that a script loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();

		/// <summary>
		/// The host's part: lays out the objects of the scene with the given build index.
		/// </summary>
		public static Action<int> loadScene;

		/// <summary>
		/// The objects that are neither destroyed nor inactive.
		/// </summary>
		internal static IEnumerable<GameObject> active
		{
			get { return objects.Where(o => o && o.activeSelf); }
		}

		/// <summary>
		/// The key reads as pressed during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		/// <summary>
		/// Runs one frame of the given length: Start on each enabled behaviour of an active object
		/// that has not started, Update on each, the Invokes and Destroys that have come due, then
		/// the scene load asked for.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = active.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started).ToList())
			{
				b.started = true;
				Run(b, "Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b && b.enabled && b.gameObject.activeSelf))
				Run(b, "Update");
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.target)
					Run(due.target, due.method);
			}
			foreach (var due in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(due);
				Kill(due.target);
			}
			if (Application.requested >= 0)
			{
				Application.loadedLevel = Application.requested;
				Application.requested = -1;
				objects.Where(o => !o.kept).ToList().ForEach(Kill);
				loadScene(Application.loadedLevel);
			}
			objects.RemoveAll(o => o.destroyed);
			Input.pressed.Clear();
		}

		/// <summary>
		/// Empties the world and sets time, sound, settings and records back to their start.
		/// </summary>
		public static void Reset()
		{
			objects.ForEach(Kill);
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			Input.pressed.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.frameCount = 0;
			AudioListener.pause = false;
			Screen.sleepTimeout = 0;
			Application.requested = -1;
			Application.loadedLevel = 0;
			Application.openedURL = null;
			Application.quit = false;
		}

		static void Kill(Object target)
		{
			target.destroyed = true;
			if (target is GameObject o)
				o.components.ForEach(c => c.destroyed = true);
		}

		// As in the engine, an error in one script, in a frame or a message, is logged and the frame
		// goes on. False when the target has no such method.
		internal static bool Run(Object target, string method, object value = null)
		{
			try
			{
				return Call(target, method, value);
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return true;
			}
		}

		internal static bool Call(Object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}
	}
}
