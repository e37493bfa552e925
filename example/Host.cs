// The engine's part, played by the start: the objects that the scenes would hold, laid out in code and
// wired as the inspector would, the frames, and the commands that stand for the player's clicks,
// keys, hits and steps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	public const float FrameLength = 0.02f;
	static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// Builds the objects kept across loads, lays out scene 0 and runs the first frame.
	/// </summary>
	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		made.Clear();
		Engine.loadScene = Load;
		Add<Adsapi>("Adsapi");
		Add<GameManager>("GameManager");
		GUIManager gui = Add<GUIManager>("GUIManager");
		Wire(gui);
		gui.lockTextures = Many("lockTextures", 6, true);
		SoundManager sound = Add<SoundManager>("SoundManager");
		Wire(sound, "musciOffButton", "soundOnButton");
		sound.s1 = Sources(sound, 8);
		sound.m1 = Sources(sound, 1);
		SoundLibrary library = Add<SoundLibrary>("SoundLibrary");
		library.sounds = Sources(library, 5);
		Add<LevelManager>("LevelManager").target = Many("target", 6, false);
		Add<ScoreManager>("ScoreManager");
		Add<levelChanging>("levelChanging");
		Add<Orbit>("camera").transform.position = new Vector3(0, 10, -30);
		made.ForEach(Object.DontDestroyOnLoad);
		Load(0);
		Frame();
	}

	/// <summary>
	/// Lays out a scene: the older menu in scenes 0 and 1, a level from scene 2 on.
	/// </summary>
	static void Load(int scene)
	{
		made.RemoveAll(o => !o);
		Wire(Add<LevelManagerold>("LevelManagerold"), scene < 2 ? "" : "pauseBtn");
		if (scene < 2)
		{
			GUI_Manager menu = Add<GUI_Manager>("GUI_Manager");
			Wire(menu, "main_menuHolder", "soundOn");
			menu.levelLock = Many("levelLock", 6, true);
			return;
		}
		Wire(Add<PauseController>("PauseController"));
		Add<SceneLevels>("SceneLevels").levels = Many("levels", 6, false);
		Add<loadingOff>("loadingOff");
		GameObject player = Make("Player");
		player.tag = "Player";
		player.AddComponent<vp_FPPlayerDamageHandler>();
		player.AddComponent<CharacterController>();
		foreach (dynamic enemy in new[] { Walker<EnemyAI>("dog", "Enemy", 30, 20), Walker<SoliderAI>("soldier", "Untagged", -40, 20), Walker<policeAI>("police", "police", 30, -40) })
		{
			enemy.myTarget = player;
			enemy.isWalking = true;
			enemy.speed = 2f;
		}
		GameObject turret = Make("turret");
		turret.tag = "PW";
		turret.transform.position = new Vector3(0, 0, -20);
		turret.AddComponent<vp_Shooter>();
		turret.AddComponent<vp_SimpleAITurret>();
		GameObject goal = Make("goal");
		goal.transform.position = new Vector3(0, 0, 60);
		goal.AddComponent<Collider>();
		goal.AddComponent<GameCompltPoint>();
		dynamic fish = Walker<Movement>("fish", "Untagged", -40, -40);
		fish.isMoving = true;
		fish.speed = 0.6f;
	}

	public static void Frame()
	{
		Engine.Frame(FrameLength);
	}

	/// <summary>
	/// Carries out one command and returns what it prints.
	/// </summary>
	public static string Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (w[0] == "show")
				return Show();
			if (w[0] == "wait")
				for (int i = (int)Math.Round(float.Parse(w[1]) / FrameLength); i > 0; i--)
					Frame();
			else if (w[0] == "set")
			{
				Component target = Find(w[1]).GetComponents<Component>().First(c => c.GetType().GetField(w[2]) != null);
				FieldInfo field = target.GetType().GetField(w[2]);
				field.SetValue(target, Convert.ChangeType(w[3], field.FieldType));
			}
			else if (w[0] == "move")
				Find(w[1]).transform.position = At(w, 2);
			else
			{
				if (w[0] == "key")
					Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
				else if (w[0] == "fire")
					Fire(At(w, 1), Find(w[4]));
				else
					Find(w[0]).SendMessage(w[1], w.Length > 2 ? Find(w[2]).GetComponent<Collider>() : null);
				Frame();
			}
			return "";
		}
		catch (Exception e)
		{
			return "can't read '" + line + "': " + e.Message + "\n";
		}
	}

	/// <summary>
	/// The live object of that name made last.
	/// </summary>
	public static GameObject Find(string name)
	{
		return made.Last(o => o && o.name == name);
	}

	/// <summary>
	/// A projectile at the point facing the target, with its trail and a mask of every layer, as a
	/// weapon fires it.
	/// </summary>
	public static Projectile Fire(Vector3 at, GameObject target)
	{
		GameObject shot = Make("projectile");
		shot.transform.position = at;
		shot.transform.LookAt(target.transform);
		shot.AddComponent<TrailRenderer>();
		Projectile projectile = shot.AddComponent<Projectile>();
		projectile.collisionMask.value = -1;
		projectile.trailColor = new Color(1f, 0.5f, 0f);
		return projectile;
	}

	static string Show()
	{
		GUIManager gui = GUIManager.Instance;
		LevelManagerold old = LevelManagerold.Instance;
		vp_FPPlayerDamageHandler player = vp_FPPlayerDamageHandler.Instance;
		var facts = new List<string> { "scene " + Application.loadedLevel, "state " + GameManager.Instance.mainstate,
			"timeScale " + Time.timeScale, "audio paused " + AudioListener.pause };
		facts.AddRange(made.Where(o => o && o.activeSelf && o.GetComponents<Component>().Length == 1).Select(o => "shown " + o.name));
		facts.AddRange(new[] { "spears " + gui.spears.text, "time " + gui.time.text, "targets " + gui.targetS.text });
		facts.AddRange(PlayerPrefs.saved.Select(p => "pref " + p.Key + " " + p.Value));
		foreach (GameObject o in made.Where(o => o && (o.name == "dog" || o.name == "soldier" || o.name == "police")))
		{
			dynamic enemy = o.GetComponent<MonoBehaviour>();
			facts.Add($"{o.name} at {o.transform.position} health {enemy.health} dead {enemy.dead} active {enemy.isActive} enabled {enemy.enabled}");
		}
		if (player)
			facts.Add($"Player at {player.transform.position} health {player.health} dead {player.dead} fail {player.fail}");
		facts.AddRange(made.Where(o => o && (o.name == "camera" || o.name == "fish" || o.name == "projectile")).Select(o => $"{o.name} at {o.transform.position}"));
		foreach (GameObject o in made.Where(o => o && o.name == "turret"))
			facts.Add($"turret vp_Shooter {o.GetComponent<vp_Shooter>().enabled} vp_SimpleAITurret {o.GetComponent<vp_SimpleAITurret>().enabled}");
		facts.Add($"timeUp {gui.timeUp} fishSwam {gui.fishSwam} spearsEnd {gui.spearsEnd}");
		facts.Add(Sounds("s1", SoundManager.Instance.s1));
		facts.Add(Sounds("m1", SoundManager.Instance.m1));
		facts.Add(Sounds("sounds", SoundLibrary.Instance.sounds));
		facts.Add($"enemies {old.totalEnemies} levelClear {old.levelClear}");
		facts.Add("interstitials " + Adsapi.Instance.interstitials);
		facts.Add("url " + Application.openedURL);
		facts.Add("share " + SocialNetworks.title + " " + SocialNetworks.url);
		return string.Join("\n", facts) + "\n";
	}

	/// <summary>
	/// NAME playing I J ... muted K ...: the indices of the sources that play and of those muted.
	/// </summary>
	static string Sounds(string name, AudioSource[] sources)
	{
		IEnumerable<int> all = Enumerable.Range(0, sources.Length);
		return string.Join(" ", new[] { name, "playing" }.Concat(all.Where(i => sources[i].isPlaying).Select(i => "" + i))
			.Append("muted").Concat(all.Where(i => sources[i].mute).Select(i => "" + i)));
	}

	static Vector3 At(string[] w, int i)
	{
		return new Vector3(float.Parse(w[i]), float.Parse(w[i + 1]), float.Parse(w[i + 2]));
	}

	static GameObject Make(string name, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.SetActive(active);
		made.Add(o);
		return o;
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return Make(name).AddComponent<T>();
	}

	static GameObject[] Many(string name, int count, bool active)
	{
		return Enumerable.Range(0, count).Select(i => Make(name + i, active)).ToArray();
	}

	static AudioSource[] Sources(Component owner, int count)
	{
		return Enumerable.Range(0, count).Select(i => owner.gameObject.AddComponent<AudioSource>()).ToArray();
	}

	/// <summary>
	/// Fills each empty public object and text field with a new object named after the field, as the
	/// inspector would; those named in shown start active.
	/// </summary>
	static void Wire(Component owner, params string[] shown)
	{
		foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(owner) == null))
			if (f.FieldType == typeof(GameObject))
				f.SetValue(owner, Make(f.Name, shown.Contains(f.Name)));
			else if (f.FieldType == typeof(Text))
				f.SetValue(owner, Add<Text>(f.Name));
	}

	/// <summary>
	/// A character at (x, 0, z) on the last corner of its square of waypoints, 10 a side, facing the
	/// first.
	/// </summary>
	static dynamic Walker<T>(string name, string tag, float x, float z) where T : MonoBehaviour, new()
	{
		GameObject o = Make(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, 0, z);
		o.AddComponent<Animator>();
		o.AddComponent<CharacterController>();
		dynamic walker = o.AddComponent<T>();
		walker.pointa = Waypoint(x, z + 10);
		walker.pointb = Waypoint(x + 10, z + 10);
		walker.pointc = Waypoint(x + 10, z);
		walker.pointd = Waypoint(x, z);
		return walker;
	}

	static GameObject Waypoint(float x, float z)
	{
		GameObject point = Make("point", false);
		point.transform.position = new Vector3(x, 0, z);
		return point;
	}
}
