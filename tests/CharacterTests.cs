/*
 * Plays the enemies, projectiles and orbiting camera of a level through scripted steps and checks
 * the outcome. Each test starts with Level or Host.Start, moves objects directly, and hands Do
 * command strings: waits in seconds, messages to named objects such as "dog EnemyHit", and field
 * sets. Enemy deaths drive the LevelManagerold counters, so the kill tests also check level
 * clearing.
 */
using System;
using UnityEngine;
using Xunit;
using States = GameManager.MainStates;

public class CharacterTests : Play
{
	[Fact]
	public void DogPatrolsChasesBitesAndItsDeathCompletesTheLevel()
	{
		Level();
		EnemyAI dog = Host.Find("dog").GetComponent<EnemyAI>();
		vp_FPPlayerDamageHandler player = vp_FPPlayerDamageHandler.Instance;
		// Patrol is asked for the waypoints visited over 22 seconds; the dog heads for pointd
		// first and then loops a, b, c, d.
		Assert.Equal(new[] { dog.pointd, dog.pointa, dog.pointb, dog.pointc, dog.pointd },
			Patrol(dog.gameObject, 22f, dog.pointa, dog.pointb, dog.pointc, dog.pointd));
		Assert.False(dog.isActive);
		player.transform.position = dog.transform.position + new Vector3(0, 0, -10);
		Do("wait 4");
		Assert.True(dog.isActive);
		// The dog closes from 10 units to stop between 1.9 and 2 units from the player, and its
		// bites leave health at 0.8.
		Assert.InRange(Vector3.Distance(dog.transform.position, player.transform.position), 1.9f, 2f);
		Assert.Equal(0.8f, player.health, 4);
		Assert.True(SoundLibrary.Instance.sounds[0].isPlaying);
		Do("dog EnemyHit");
		Assert.False(dog.dead);
		// Only the second hit kills; 0.9 seconds later the enemy count is already 0 but levelClear
		// is still false, and it turns true within the next 0.2 seconds.
		Do("dog EnemyHit", "wait 0.9");
		Assert.Equal((true, false, 0, false), (dog.dead, dog.isActive, LevelManagerold.Instance.totalEnemies, LevelManagerold.Instance.levelClear));
		Do("wait 0.2");
		Assert.True(LevelManagerold.Instance.levelClear);
		// Unity's overloaded bool turns false once the object is destroyed after the death delay.
		Assert.False(dog);
	}

	[Theory]
	[InlineData("soldier")]
	[InlineData("police")]
	public void SoldierAndGuardPatrolTurnActiveChaseAttackAndTheirDeathCompletesTheLevel(string name)
	{
		Level();
		GameObject o = Host.Find(name);
		dynamic enemy = o.GetComponent<MonoBehaviour>();
		vp_FPPlayerDamageHandler player = vp_FPPlayerDamageHandler.Instance;
		GameObject[] points = { enemy.pointa, enemy.pointb, enemy.pointc, enemy.pointd };
		Assert.Equal(new[] { points[3], points[0], points[1], points[2], points[3] }, Patrol(o, 22f, points));
		player.transform.position = o.transform.position + new Vector3(0, 0, -10);
		Do("wait 1");
		Assert.False(enemy.isActive);
		// At 10 units the enemy stays inactive for a full second, but at 1.5 units it turns active
		// within one 0.02-second step, stands still and takes 0.1 off the player's health.
		player.transform.position = o.transform.position + new Vector3(1.5f, 0, 0);
		Do("wait 0.02");
		Assert.Equal((true, false), (enemy.isActive, enemy.isWalking));
		Assert.Equal(0.9f, player.health, 4);
		player.transform.position = o.transform.position + new Vector3(0, 0, -10);
		Do("wait 1");
		Assert.True(Vector3.Distance(o.transform.position, player.transform.position) < 8.1f);
		float health = player.health;
		Do(name + " EnemyHit");
		Assert.Equal(health - 0.1f, player.health, 4);
		LevelManagerold old = LevelManagerold.Instance;
		old.levelno = 1;
		Do(name + " EnemyHit", "wait 0.9");
		Assert.Equal((true, 0, false), (enemy.dead, old.totalEnemies, old.levelClear));
		Do("wait 0.2");
		Assert.Equal((true, true, false, 1), (old.levelClear, old.levelComplete.activeSelf, old.pauseBtn.activeSelf, PlayerPrefs.GetInt("unlockedLevels")));
	}

	[Fact]
	public void SecondHitKillsAndEachDeathCountsOnce()
	{
		Level();
		foreach (string name in new[] { "dog", "soldier", "police" })
		{
			dynamic enemy = Host.Find(name).GetComponent<MonoBehaviour>();
			Do(name + " EnemyHit");
			Assert.False(enemy.dead);
			Do(name + " EnemyHit", "wait 0.1", name + " EnemyHit", name + " EnemyDeath");
			Assert.True(enemy.dead && !enemy.isActive);
		}
		// Every enemy gets an extra hit and an explicit EnemyDeath after dying, yet the count that
		// starts at 1 drops once per enemy, ending at 1 - 3 = -2.
		Assert.Equal(1 - 3, LevelManagerold.Instance.totalEnemies);
	}

	[Fact]
	public void PlayerWithNoHealthLeftDiesFailsAndIsNoLongerAttacked()
	{
		Level();
		vp_FPPlayerDamageHandler player = vp_FPPlayerDamageHandler.Instance;
		player.health = 0.15f;
		player.transform.position = Host.Find("dog").transform.position + new Vector3(0, 0, -1.5f);
		Do("wait 1.5");
		Assert.Equal((true, true, false), (player.dead, LevelManagerold.Instance.levelFail.activeSelf, LevelManagerold.Instance.pauseBtn.activeSelf));
		float left = player.health;
		// After death neither more waiting nor a police hit changes the player's health.
		Do("wait 2", "police EnemyHit");
		Assert.Equal(left, player.health);
	}

	[Fact]
	public void GoalTakesOnlyThePlayerAndStopsTheEnemies()
	{
		Level();
		// The goal trigger ignores the dog, and only the Player collider ends the mission and
		// freezes time.
		Do("goal OnTriggerEnter dog");
		Assert.Equal(States.GAME, State);
		Do("goal OnTriggerEnter Player");
		Assert.Equal((States.MISSIONCOMPLETE, 0f), (State, Time.timeScale));
		GameObject turret = Host.Find("turret");
		Assert.False(Host.Find("police").GetComponent<policeAI>().enabled || Host.Find("dog").GetComponent<EnemyAI>().enabled
			|| turret.GetComponent<vp_Shooter>().enabled || turret.GetComponent<vp_SimpleAITurret>().enabled);
	}

	[Fact]
	public void ProjectileFliesUntilAColliderInItsMaskOrItsTimeRunsOut()
	{
		Level();
		GameObject dog = Host.Find("dog");
		Vector3 start = new Vector3(0, 10, 30);
		Projectile free = Host.Fire(start, Host.Find("camera"));
		Do("wait 1");
		Assert.Equal(10f, Vector3.Distance(start, free.transform.position), 1);
		Assert.Equal(free.trailColor, free.GetComponent<TrailRenderer>().material.GetColor("_Tintcolor"));
		Do("wait 2.1");
		Assert.False(free);
		Projectile onPath = Host.Fire(dog.transform.position + new Vector3(0, 0, -3), dog);
		Projectile masked = Host.Fire(dog.transform.position + new Vector3(0, 0, -3), dog);
		Projectile inside = Host.Fire(dog.transform.position, dog);
		// A zero mask matches no layer, so this shot passes through the dog, while the shot fired
		// from inside it is gone within 0.02 seconds and the one 3 units off within 0.52.
		masked.collisionMask.value = 0;
		Do("wait 0.02");
		Assert.False(inside);
		Do("wait 0.5");
		Assert.False(onPath);
		Assert.True(masked);
	}

	[Fact]
	public void CameraCirclesTheOriginTenDegreesASecond()
	{
		Host.Start();
		Transform camera = Host.Find("camera").transform;
		Vector3 before = camera.position;
		Do("wait 1");
		// Ten degrees in radians; the expected x and z rotate the start position about the
		// vertical axis, while y stays put.
		double turn = 10 * Math.PI / 180;
		Assert.Equal(before.x * Math.Cos(turn) + before.z * Math.Sin(turn), camera.position.x, 2);
		Assert.Equal(before.z * Math.Cos(turn) - before.x * Math.Sin(turn), camera.position.z, 2);
		Assert.Equal(before.y, camera.position.y, 4);
	}
}
