/*
 * Drives the shooter level scenes through the Game helpers and checks the results. Each test holds
 * virtual input axes, advances simulated time, drops prefabs or moves objects, and then checks
 * positions, prefs, UI texts and animator triggers. Helper calls need this order: set the input,
 * run frames, then assert. The effects of a script only show up after a Run. Prefabs that the
 * scene spawns are found by name with the "(Clone)" suffix.
 */
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

public class LevelTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Matches exact names only, so clones must be looked up as "Name(Clone)"; unlike Find, this
	/// returns every match and not just one.
	/// </summary>
	static GameObject[] All(string name) { return Engine.AllObjects().Where(g => g.name == name).ToArray(); }
	static GameObject Gun { get { return Find("GunBarrelEnd"); } }

	/// <summary>
	/// The axis is reset to 0 after the run, so the input does not leak into later Runs; the next
	/// Run sees the player idle.
	/// </summary>
	static void Axis(string name, float value, float seconds)
	{
		CrossPlatformInputManager.SetAxis(name, value);
		Game.Run(seconds);
		CrossPlatformInputManager.SetAxis(name, 0);
	}

	/// <summary>
	/// The 0.05 s run covers more than one default 0.02 s fixed step, so a trigger overlap at the
	/// drop point has fired before the caller checks anything.
	/// </summary>
	static GameObject Drop(GameObject prefab, Vector3 at)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
		Game.Run(0.05f);
		return go;
	}

	[Fact]
	public void PlayerMovesShootsEnemiesDownAndDiesWhenHealthRunsOut()
	{
		Game.Start("Level 01", ("GunPower", 1));
		GameObject player = Find("Player");
		// Holding Horizontal at 1 for 0.5 s must carry the player past x = 1 and turn it to face
		// +x.
		Axis("Horizontal", 1, 0.5f);
		Assert.True(player.transform.position.x > 1);
		Assert.Equal(1f, player.transform.forward.x, 3);
		Assert.True(player.GetComponent<Animator>().GetBool("IsWalking"));
		Game.Run(0.1f);
		Assert.False(player.GetComponent<Animator>().GetBool("IsWalking"));

		// Three seconds are enough for a single enemy to appear near one of the three spawn points
		// below.
		Game.Run(3f);
		GameObject enemy = All("Enemy(Clone)").Single();
		Vector3[] spawns = { new Vector3(-10, 0, 15), new Vector3(0, 0, 15), new Vector3(10, 0, 15) };
		float before = Vector3.Distance(enemy.transform.position, player.transform.position);
		Assert.Contains(spawns, s => Vector3.Distance(s, enemy.transform.position) < 2);
		Game.Run(0.5f);
		Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) < before);

		// The enemy is set 3 units along +x, where HorizontalFire = 1 aims, so the held fire
		// reaches it.
		enemy.transform.position = player.transform.position + new Vector3(3, 0, 0);
		CrossPlatformInputManager.SetAxis("HorizontalFire", 1);
		Game.Run(0.16f);
		Assert.NotEmpty(All("Bullet1(Clone)"));
		Assert.True(Gun.GetComponent<Light>().enabled);
		Game.Run(1f);
		CrossPlatformInputManager.SetAxis("HorizontalFire", 0);
		// Uses ==, which a destroyed object passes, to show the enemy was killed.
		Assert.True(enemy == null);
		Game.Run(0.1f);
		Assert.Equal("Score: 10", Game.Text("ScoreText"));

		// Health starts at 100, so 40 damage leaves the slider at 60; the next 60 brings it to 0.
		Game.Do("send Player TakeDamage 40");
		Assert.Equal(60f, Find("HPSlider").GetComponent<Slider>().value);
		player.SendMessage("TakeDamage", 60);
		// The triggers are cleared so that the check below shows a hit after death sets no new
		// trigger.
		player.GetComponent<Animator>().triggers.Clear();
		player.SendMessage("TakeDamage", 10);
		Assert.Empty(player.GetComponent<Animator>().triggers);
		Assert.False(player.GetComponent<CompleteProject.PlayerMovement>().enabled);
		Assert.False(Gun.GetComponent<PlayerShooting>().enabled);
		Assert.Equal("PlayerDeath", player.GetComponent<AudioSource>().clip.name);
		Game.Run(0.1f);
		Assert.Contains("GameOver", Find("GameOver").GetComponent<Animator>().triggers);
		// Once the game is over, the enemy count stays fixed for 6 s: no new spawns.
		int enemies = All("Enemy(Clone)").Length;
		Game.Run(6f);
		Assert.Equal(enemies, All("Enemy(Clone)").Length);
	}

	[Fact]
	public void PickUpsSwitchTheGunShieldTheAndAidUpToTheStart()
	{
		Game.Start("Level 02", ("GunPower", 1));
		PowerSourceManager drops = Find("PowerSourceManager").GetComponent<PowerSourceManager>();
		GameObject[] sources = { drops.PowerSource1, drops.PowerSource2, drops.PowerSource3, drops.PowerSource4, drops.PowerSource5 };
		// The count runs down from 5 because the level starts with GunPower 1, so each pickup
		// changes the stored value and its effect can be seen.
		for (int n = 5; n >= 1; n--)
		{
			GameObject pickup = Drop(sources[n - 1], Gun.transform.position);
			Assert.Equal(n, PlayerPrefs.GetInt("GunPower"));
			Assert.True(pickup == null);
			// Exactly one GunPower child of the barrel is active, and it matches the level just
			// picked up.
			Assert.Equal(new[] { n }, Enumerable.Range(1, 5).Where(i => Gun.transform.Find("GunPower" + i).gameObject.activeSelf));
		}
		Drop(drops.Shield, Gun.transform.position);
		Assert.True(Gun.transform.Find("Shield").gameObject.activeSelf);
		Game.Run(10f);
		Assert.False(Gun.transform.Find("Shield").gameObject.activeSelf);

		PlayerHealth health = Find("Player").GetComponent<PlayerHealth>();
		// An aid box adds 50: 30 becomes 80, and the second box caps 80 + 50 at 100.
		health.currentHealth = 30;
		Drop(drops.AidBox, Gun.transform.position);
		Assert.Equal(80, health.currentHealth);
		Drop(drops.AidBox, Gun.transform.position);
		Assert.Equal(100, health.currentHealth);
		Assert.Equal(100f, Find("HPSlider").GetComponent<Slider>().value);
		Assert.True(Gun.transform.Find("AidEffect").gameObject.activeSelf);
	}

	[Fact]
	public void BulletFollowsGunPowerAndLeavesItsHitEffectOnAnEnemy()
	{
		// No GunPower pref is set, yet the first shot is Bullet1.
		Game.Start("Level 03");
		Axis("VerticalFire", 1, 0.1f);
		Assert.Single(All("Bullet1(Clone)"));
		Game.Run(0.6f);
		// The pref is changed mid-scene, so the gun reads it when it fires, not at start.
		PlayerPrefs.SetInt("GunPower", 4);
		CrossPlatformInputManager.SetAxis("VerticalFire", 1);
		Game.Run(0.1f);
		CrossPlatformInputManager.SetAxis("VerticalFire", 0);
		GameObject bullet = All("Bullet4(Clone)").Single();
		Assert.True(bullet.GetComponent<Rigidbody>().velocity.z > 0);
		var spawner = Find("EnemyManager").GetComponent<CompleteProject.EnemyManager>();
		// The enemy is dropped 0.5 units ahead of the moving bullet, so they overlap in the drop's
		// fixed steps.
		Drop(spawner.enemy, bullet.transform.position + new Vector3(0, 0, 0.5f));
		Assert.True(bullet == null);
		Assert.Single(All("HitEffect4(Clone)"));
		Game.Run(0.6f);
		Assert.Empty(All("HitEffect4(Clone)"));
	}

	[Fact]
	public void ManagersDropPickUpsEveryLifespan()
	{
		// A fixed seed makes the random pickup choices and their times the same on every run.
		Random.InitState(4);
		Game.Start("Level 04");
		string[] kinds = { "PowerSource1", "PowerSource2", "PowerSource3", "PowerSource4", "PowerSource5", "Shield", "AidBox" };
		Game.Run(6.2f);
		Assert.Single(Engine.AllObjects(), g => kinds.Any(k => g.name == k + "(Clone)"));
		Game.Run(3f);
		Assert.Equal(2, Engine.AllObjects().Count(g => kinds.Any(k => g.name == k + "(Clone)")));
	}

	[Fact]
	public void SceneryAndWaypointsDoTheirOneThing()
	{
		Game.Start("Level 05", ("Timer", "ON"));
		Game.Do("move TankBody 19.5 0 0");
		Assert.Equal("OFF", PlayerPrefs.GetString("Timer"));
		Assert.False(Find("TankBody").GetComponent<CapsuleCollider>().enabled);
		Assert.True(Find("TankBody").transform.position.y < 0);

		Game.Do("move Player 5 0 -5");
		// Leaving and re-entering the mine spot still gives one particle clone, so the mine fires
		// only once.
		Game.Do("move Player 0 0 0", "move Player 5 0 -5");
		Assert.Single(All("LandmineParticles(Clone)"));
		Game.Do("move Player -5 0 -5");
		Assert.Equal(0f, Find("IcePatch").GetComponent<Collider>().material.dynamicFriction);

		Game.Run(5f);
		foreach (string mover in new[] { "car1", "plane1", "UFOPlane", "Enemy_Tank1" })
			Assert.Equal(10f, Find(mover).transform.position.x, 1);
		foreach (string stop in new[] { "CarPoint2", "PlanePoint2", "UFOPoint2" })
			Assert.Contains("StopMove", Find(stop).GetComponent<Animator>().triggers);
		Assert.False(Find("ItemMover").GetComponent<Animator>().enabled);
		Game.Run(6f);
		Assert.Equal(30f, Find("Intro/Player").transform.position.z, 1);
		Assert.Equal(2f, Find("Intro/Player").GetComponent<Animator>().speed);

		Assert.Equal("Camouflage", Find("Player").GetComponent<SkinnedMeshRenderer>().material.mainTexture.name);
		Assert.Equal("NightSky", RenderSettings.skybox.name);
		Assert.Equal(0f, Find("Flash").GetComponent<Light>().intensity);
		Assert.Equal(0f, GUI.color.a);
		Assert.Equal("Walk", Find("Crowd").GetComponent<Animator>().state);
	}

	[Fact]
	public void LevelMenusRestartPauseAndLeave()
	{
		Game.Start("Level 06");
		Assert.Equal("100", Game.Text("HUDCanvas/Credit"));
		Game.Do("send SettingsCanvas OnApplicationPause true");
		Assert.False(Find("MainAudio").GetComponent<AudioSource>().isPlaying);
		Assert.True(Game.Shown("SettingsCanvas"));
		Game.Do("send SettingsCanvas OnApplicationPause false");
		Assert.True(Find("MainAudio").GetComponent<AudioSource>().isPlaying);
		// Closing the settings first, then pausing, sets timeScale to 0; the second tap below
		// resumes at 1 before Restart.
		Game.Do("tap BtnCloseSettings", "tap BtnPauseGame");
		Assert.Equal(0f, Time.timeScale);
		Game.Do("tap BtnPauseGame", "tap BtnRestart");
		Assert.Equal(1f, Time.timeScale);
		// Restart from Level 06 loads Level 01.
		Assert.Equal("Level 01", Engine.SceneName);
		Game.Do("tap BtnMenu");
		Assert.Equal("SelectGame", Engine.SceneName);
		// Restart keeps the prefs, unlike Game.Start, which clears them.
		Game.Restart("Level 02");
		Game.Do("key escape");
		Assert.Equal("SelectGame", Engine.SceneName);
		Game.Restart("Level 02");
		Game.Do("tap BtnQuit");
		Assert.True(Engine.QuitRequested);
	}
}
