// Stand-in for the first-person player's damage handler, an outside package: the player's health,
// lowered by each hit, and the dead and fail flags that the level scripts read.
using UnityEngine;

public class vp_FPPlayerDamageHandler : MonoBehaviour
{
	public static vp_FPPlayerDamageHandler Instance;
	public float health = 1f;
	public bool dead, fail;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// With no health left the player is dead and the level failed.
	/// </summary>
	public void Damage(float damage)
	{
		health -= damage;
		if (health <= 0f && !dead)
		{
			dead = true;
			fail = true;
		}
	}
}
