// Host example: the shooter's levels "Level 01".."Level 06", built from the objects, names, tags,
// layers and references that the level scripts look up. Prefabs are kept out of the scene.
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Kit;

public static class LevelScene
{
	/// <summary>
	/// Every setter lambda runs inside Add, so each reference it copies must already exist. For
	/// that reason sounds, HUD parts, prefabs and health are built before the components that point
	/// at them.
	/// </summary>
	public static void Build()
	{
		GameObject music = Sound("MainAudio");
		music.GetComponent<AudioSource>().Play();
		GameObject pickupSound = Sound("PowerSourceSound");

		// HUD: credit, health bar, damage flash, score.
		GameObject hud = CanvasGo("HUDCanvas");
		Label("Credit", hud);
		// The slider starts full at 100.
		Slider hp = Add<Slider>(Go("HPSlider", hud), s => s.value = 100);
		// Clear colour keeps the damage image invisible until its colour is changed.
		Image damage = Add<Image>(Go("DamageImage", hud), i => i.color = Color.clear);
		Add<ScoreManager>(Label("ScoreText", hud).gameObject);
		Add<Fading>(Go("Fader"), f => f.fadeOutTexture = new Texture2D());

		// Effects and bullets.
		GameObject[] hits = new GameObject[5], bullets = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			hits[i] = Engine.Prefab(Go("HitEffect" + (i + 1)));
			Add<ParticleSystem>(hits[i]);
			Add<TimedDestroy>(hits[i]);
			bullets[i] = Engine.Prefab(Go("Bullet" + (i + 1)));
			Add<Rigidbody>(bullets[i]);
			Collide<SphereCollider>(bullets[i], 0.2f, true);
			GameObject[] h = hits;
			Add<Power2Bullet>(bullets[i], b => { b.HitEffect1 = h[0]; b.HitEffect2 = h[1]; b.HitEffect3 = h[2]; b.HitEffect4 = h[3]; b.HitEffect5 = h[4]; });
		}

		// The player with the gun: guns GunPower1..5, Shield and AidEffect under the gun.
		GameObject player = At(Go("Player"), 0, 0, 0);
		player.tag = "Player";
		Add<Rigidbody>(player, r => r.isKinematic = true);
		Collide<CapsuleCollider>(player, 0.5f);
		Add<Animator>(player);
		Add<AudioSource>(player);
		Add<SkinnedMeshRenderer>(player);
		Add<CompleteProject.PlayerMovement>(player);
		// The barrel end is a child of the player, placed 0.5 ahead on z at the origin.
		GameObject gun = At(Go("GunBarrelEnd", player), 0, 0, 0.5f);
		Add<ParticleSystem>(gun);
		Add<LineRenderer>(gun);
		Add<AudioSource>(gun);
		Add<Light>(gun);
		Collide<SphereCollider>(gun, 0.5f, true);
		// GunPower1 to GunPower5 receive the five bullet prefabs in build order.
		Add<PlayerShooting>(gun, s => { s.GunPower1 = bullets[0]; s.GunPower2 = bullets[1]; s.GunPower3 = bullets[2]; s.GunPower4 = bullets[3]; s.GunPower5 = bullets[4]; });
		// Only the first gun power starts active, because i == 1 holds only at i = 1.
		for (int i = 1; i <= 5; i++) Go("GunPower" + i, gun, i == 1);
		// Shield and AidEffect start inactive under the barrel.
		Go("Shield", gun, false);
		Go("AidEffect", gun, false);
		Add<GunPowerSwitch>(gun, g => g.PowersourceSound = pickupSound);
		// The PlayerHealth kept in health is passed on to EnemyManager and GameOverManager below.
		PlayerHealth health = Add<PlayerHealth>(player, p => { p.healthSlider = hp; p.damageImage = damage; p.deathClip = new AudioClip { name = "PlayerDeath" }; });
		GameObject landmineParticles = Engine.Prefab(Go("LandmineParticles"));
		Add<TimedDestroy>(landmineParticles);
		Add<TakeDamage>(player, t => t.LandmineParticles = landmineParticles);
		Add<ClothChange>(Go("Wardrobe"), c => { c.cloth = new Texture { name = "Camouflage" }; c.player = player; });

		// Enemies: a prefab on the Shootable layer, spawned at the spawn points.
		GameObject enemy = Engine.Prefab(Go("Enemy"));
		enemy.tag = "Enemy";
		// NameToLayer turns the layer name into its layer index.
		enemy.layer = LayerMask.NameToLayer("Shootable");
		Collide<CapsuleCollider>(enemy, 0.5f);
		Add<NavMeshAgent>(enemy, n => n.speed = 1.5f);
		Add<EnemyHealth>(enemy);
		Add<EnemyMovement>(enemy);
		Add<UlDirectionControl>(Go("HealthCanvas", enemy));
		var spawns = new Transform[3];
		// Spawn points run along x at z 15. For example i = 0 gives x -10, i = 1 gives 0, and i =
		// 2 gives 10.
		for (int i = 0; i < 3; i++) spawns[i] = At(Go("SpawnPoint" + (i + 1)), -10 + 10 * i, 0, 15).transform;
		// The enemy prefab, the three spawn points and a spawn time of 3 seconds go to one
		// manager. That manager also gets the shared player health.
		Add<CompleteProject.EnemyManager>(Go("EnemyManager"), m => { m.playerHealth = health; m.enemy = enemy; m.spawnPoints = spawns; m.spawnTime = 3f; });
		// The Animator goes on the GameOver object itself, reached through the returned manager's
		// gameObject.
		Add<GameOverManager>(Go("GameOver"), g => g.playerHealth = health).gameObject.AddComponent<Animator>();

		// Pick-ups.
		var sources = new GameObject[5];
		for (int i = 0; i < 5; i++) { sources[i] = Engine.Prefab(Go("PowerSource" + (i + 1))); Collide<SphereCollider>(sources[i], 0.5f, true); }
		GameObject shield = Engine.Prefab(Go("Shield")), aid = Engine.Prefab(Go("AidBox"));
		Collide<SphereCollider>(shield, 0.5f, true);
		Collide<SphereCollider>(aid, 0.5f, true);
		Add<PowerSourceManager>(Go("PowerSourceManager"), p =>
		{
			p.PowerSource1 = sources[0]; p.PowerSource2 = sources[1]; p.PowerSource3 = sources[2]; p.PowerSource4 = sources[3]; p.PowerSource5 = sources[4];
			p.Shield = shield; p.AidBox = aid;
		});
		// The landmine manager gets the same five power-source prefabs as PowerSourceManager, plus
		// a lifespan of 9.
		Add<LandMineManager>(Go("LandMineManager"), p =>
		{
			p.PowerSource1 = sources[0]; p.PowerSource2 = sources[1]; p.PowerSource3 = sources[2]; p.PowerSource4 = sources[3]; p.PowerSource5 = sources[4];
			p.lifespan = 9f;
		});
		Collide<SphereCollider>(At(Go("Landmine"), 5, 0, -5), 0.5f, true);

		// The arena: the wall that sinks bodies, an icy patch, a fading light, the sky.
		Collide<BoxCollider>(At(Go("wallcollider"), 20, 0, 0), 1f, true);
		// The body sits at x 17, three units short of the wall collider at x 20.
		GameObject body = At(Go("TankBody"), 17, 0, 0);
		Add<Rigidbody>(body);
		Collide<CapsuleCollider>(body, 0.5f);
		Add<Bounder>(body);
		GameObject ice = At(Go("IcePatch"), -5, 0, -5);
		Collide<BoxCollider>(ice, 1f, true);
		Add<slippy>(ice);
		Light flash = Add<Light>(Go("Flash"));
		// The light is passed through the field _lihgt as the script names it.
		Add<csLightControl>(Go("FlashControl"), c => c._lihgt = flash);
		Add<SkyBoxChange>(Go("Sky"), s => s.skybox2 = new Material { name = "NightSky" });
		GameObject crowd = Go("Crowd");
		Add<Animator>(crowd);
		Add<RandomAnimationPoint>(crowd, r => r.randomize = true);
		GameObject smoke = Go("Smoke");
		Add<ParticleSystem>(smoke);
		Add<RandomParticlePoint>(smoke, r => r.normalizedTime = 0.5f);

		// Movers and their waypoints: each sends its mover on, the last stops it.
		Route<CarPath>("car1", "CarPoint", 30, (w, next) => w.nextDes = next);
		Route<PlanePath>("plane1", "PlanePoint", 40, (w, next) => w.nextDes = next);
		Route<UFOPlanePath>("UFOPlane", "UFOPoint", 50, (w, next) => w.nextDes = next);
		// Route returns the mover, so the tag lands on ItemMover and not on a waypoint.
		Route<ItemMovePath>("ItemMover", "ItemPoint", 60, (w, next) => w.nextDes = next).tag = "ItemMove";
		// With lastHasScript false, TankPoint2 gets no PathManager; only TankPoint1 links on.
		GameObject tank = Route<PathManager>("Enemy_Tank1", "TankPoint", 70, (w, next) => w.nextDes = next, false);
		GameObject intro = Go("Intro");
		// This walker under Intro is a second object named Player, placed at (8, 1.1, 10).
		GameObject walker = At(Go("Player", intro), 8, 1.1f, 10);
		Add<Animator>(walker);
		Collide<CapsuleCollider>(walker, 0.5f);
		Add<NavMeshAgent>(walker);
		Add<PlayerMove>(walker);
		// WalkPoint2 is built before WalkPoint1, so the reference exists when WalkPath's setter
		// runs.
		GameObject walkEnd = At(Go("WalkPoint2"), 8, 1.1f, 30);
		Collide<SphereCollider>(walkEnd, 0.5f, true);
		GameObject walkStart = At(Go("WalkPoint1"), 8, 1.1f, 19);
		Collide<SphereCollider>(walkStart, 0.5f, true);
		Add<WalkPath>(walkStart, w => w.nextDes = walkEnd);

		// The level menus.
		GameObject settings = CanvasGo("SettingsCanvas", null, false);
		// The settings manager gets the music object that was started at the top.
		MainSettingManager setting = Add<MainSettingManager>(settings, m => m.gMainAudio = music);
		Btn("BtnRestart", settings, setting.Restart);
		Btn("BtnSelectGame", settings, setting.SelectGame);
		Btn("BtnCloseSettings", settings, setting.CloseWindow);
		Btn("BtnPauseGame", settings, setting.Pause);
		Btn("BtnQuitGame", settings, setting.Quit);
		GameObject pause = CanvasGo("PauseCanvas", null, false);
		PauseManager pauseManager = Add<PauseManager>(pause);
		// The pause button lives on the HUD, which stays enabled, while its resume button sits on
		// the hidden pause canvas.
		Btn("BtnPause", hud, pauseManager.OpenWindow);
		Btn("BtnResume", pause, pauseManager.CloseWindow);
		GameObject finish = CanvasGo("LevelFinishCanvas", null, false);
		Text finishMessage = Label("FinishMessage", finish);
		LevelFinishManager finishManager = Add<LevelFinishManager>(finish, l => l.MessageUser = finishMessage);
		Btn("BtnMenu", finish, finishManager.SelectGame);
		Btn("BtnQuit", finish, finishManager.Quit);
		GameObject entry = CanvasGo("TourEntryCanvas", null, false);
		Label("EntryCoinRequired", entry);
		PreTourEntryManager tour = Add<PreTourEntryManager>(entry);
		// The replay button on the finish canvas calls the PreTourEntryManager that sits on the
		// entry canvas.
		Btn("BtnReplay", finish, tour.TourRestart);
		// Play on the entry canvas restarts through the finish canvas's manager.
		Btn("BtnPlay", entry, finishManager.Restart);
		Add<ADCManager>(Go("ADCManager"));
	}

	// A mover with a NavMeshAgent standing on the first of two waypoints of type T; the second
	// ends the route, with an Animator for the waypoint scripts that stop their mover there.
	static GameObject Route<T>(string mover, string point, float z, System.Action<T, GameObject> link, bool lastHasScript = true) where T : MonoBehaviour
	{
		// The second waypoint is built first so the first one's link can point at it. Both share
		// the row z, for example 30 for the car, with x 0 and 10.
		GameObject second = At(Go(point + "2"), 10, 0, z);
		Collide<SphereCollider>(second, 0.5f, true);
		Add<Animator>(second);
		// When enabled, the last waypoint carries its own T.
		if (lastHasScript) Add<T>(second);
		GameObject first = At(Go(point + "1"), 0, 0, z);
		Collide<SphereCollider>(first, 0.5f, true);
		// link receives the first waypoint's script and the second object. Every caller sets
		// nextDes this way.
		Add<T>(first, w => link(w, second));
		// The mover starts on the first waypoint at x 0 and moves at speed 5.
		GameObject go = At(Go(mover), 0, 0, z);
		Add<Animator>(go);
		Collide<SphereCollider>(go, 0.5f);
		Add<NavMeshAgent>(go, n => n.speed = 5f);
		return go;
	}
}
