// Stand-in for the Unity engine's animation, sound, trail and text components. Nothing is drawn or
// heard: each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> triggers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		/// <summary>
		/// A trigger reads true through the frame after it is set, then clears as the animation takes
		/// it up.
		/// </summary>
		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name) || triggers.GetValueOrDefault(name, -1) >= Time.frameCount;
		}

		public void SetTrigger(string name)
		{
			triggers[name] = Time.frameCount + 1;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color)
		{
			colors[name] = color;
		}

		public Color GetColor(string name)
		{
			return colors.GetValueOrDefault(name);
		}
	}

	public class TrailRenderer : Component
	{
		public Material material = new Material();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
