using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static instances, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world and plays the game as the start lays it out.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
	}

	protected static GameManager.MainStates State
	{
		get { return GameManager.Instance.mainstate; }
	}

	protected static int Ads
	{
		get { return Adsapi.Instance.interstitials; }
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Host.Do(line));
	}

	/// <summary>
	/// Starts the game and plays the first level from the main menu.
	/// </summary>
	protected static void Level()
	{
		Host.Start();
		Do("LevelManager OnBtn1", "GUIManager OnPlayBtn", "wait 0.02");
	}

	/// <summary>
	/// The names of GUIManager's panels, buttons and images that are shown.
	/// </summary>
	protected static string[] Panels()
	{
		return typeof(GUIManager).GetFields().Where(f => f.FieldType == typeof(GameObject))
			.Select(f => (GameObject)f.GetValue(GUIManager.Instance)).Where(o => o.activeSelf).Select(o => o.name).ToArray();
	}

	/// <summary>
	/// The waypoints that the walker comes within 1.5 of, in order, over the seconds given.
	/// </summary>
	protected static List<GameObject> Patrol(GameObject walker, float seconds, params GameObject[] points)
	{
		var passed = new List<GameObject>();
		for (int frame = 0; frame < seconds / Host.FrameLength; frame++)
		{
			Host.Frame();
			GameObject near = points.FirstOrDefault(p => Vector3.Distance(p.transform.position, walker.transform.position) < 1.5f);
			if (near && near != passed.LastOrDefault())
				passed.Add(near);
		}
		return passed;
	}
}
