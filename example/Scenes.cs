// The scene builder: makes in code what the engine's scenes would hold. Art is a blank placeholder.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each build goes through the same steps: Make gathers the new objects in built while they are
/// still inactive, and Build then wakes them all together. Hidden objects stay out of that list.
/// Prefabs made through Engine.Prefab are kept out of the scene and serve as templates for
/// Instantiate.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Both the menu's planet buttons and the check on EndGame_ names read this list.
	/// "EndGame_Osiris" matches because Substring(8) gives "Osiris".
	/// </summary>
	static readonly string[] Planets = { "Terre", "Osiris", "Aberdeen" };
	/// <summary>
	/// This is the highest mission number that gets built. "3_mission" builds a level, but
	/// "4_mission" falls through to the Debug.Log branch.
	/// </summary>
	const int Missions = 3;
	/// <summary>
	/// Make fills this list and Build empties it, so each Build wakes only its own objects.
	/// </summary>
	static List<GameObject> built = new List<GameObject>();

	public static void Build(string level)
	{
		// For "2_mission_Osiris", group 1 is "2" and group 2 is "_Osiris". That gives n = 2 and
		// planet "Osiris". "1_mission" leaves group 2 empty, so its planet is "", which means
		// Terre. A name that does not match leaves n at 0.
		var mission = Regex.Match(level, @"^(\d+)_mission(_Osiris|_Aberdeen)?$");
		int n = mission.Success ? int.Parse(mission.Groups[1].Value) : 0;
		if (level == "Mainmenu") Mainmenu();
		else if (level.StartsWith("EndGame_") && System.Array.IndexOf(Planets, level.Substring(8)) >= 0) BestScore();
		else if (level == "WFX_Demo") EffectsDemo();
		else if (n >= 1 && n <= Missions) Level(mission.Groups[2].Value.TrimStart('_'), n);
		else if (level == "Invasion" || level == "Osiris" || level == "Aberdeen") Level(level == "Invasion" ? "" : level, 0);
		else Debug.Log("Empty level: " + level);
		// As in the engine, every object of the scene is made before any of them wakes.
		foreach (var go in built) go.SetActive(true);
		built.Clear();
	}

	/// An object of the scene, woken with the others once the scene is built.
	static GameObject Make(string name, float z = 0)
	{
		var go = new GameObject(name);
		// The object starts inactive, so it is not woken until every object of the scene exists.
		go.SetActive(false);
		go.transform.position = new Vector3(0, 0, z);
		built.Add(go);
		return go;
	}

	/// An object of the scene that starts inactive.
	static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		// It is left out of built, so Build never activates it. It stays off until code holding a
		// reference turns it on.
		go.SetActive(false);
		return go;
	}

	static Texture2D Art(string name, int width = 64, int height = 64)
	{
		// The textures are blank, but their sizes still set GUI rects. For example, the 16×16
		// enemy marker is centred by subtracting 8 on each axis.
		return new Texture2D(width, height) { name = name };
	}

	static GUISkin Skin()
	{
		var skin = new GUISkin { name = "Skin", customStyles = new GUIStyle[6] };
		// Each of the six slots gets its own style, so indexing customStyles never returns null.
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = new GUIStyle();
		return skin;
	}

	static void Mainmenu()
	{
		var intro = Make("Intro");
		intro.AddComponent<DeadTime>().LifeTime = 1;
		var camera = Make("Main Camera", -10);
		camera.AddComponent<Camera>();
		var menu = camera.AddComponent<Mainmeu>();
		// Engine's Runs skips disabled behaviours, so the menu gets no Update or OnGUI until
		// something enables it.
		menu.enabled = false;
		menu.skin = Skin();
		menu.Logo = Art("Logo", 400, 200);
		menu.Choose_Planet_Campaign = Hidden("Campaign Planets");
		menu.Choose_Planet_Free_Game = Hidden("Survival Planets");
		foreach (string planet in Planets)
		{
			// Each planet gets one button under each chooser. Each lambda captures that
			// iteration's planet. Host's Active<Button> lists these buttons only once their
			// chooser object is active.
			var campaign = menu.Choose_Planet_Campaign.AddComponent<Button>();
			campaign.caption = planet;
			campaign.onClick.AddListener(() => menu.Campaign(planet));
			var survival = menu.Choose_Planet_Free_Game.AddComponent<Button>();
			survival.caption = planet;
			survival.onClick.AddListener(() => menu.FreeGame(planet));
		}
		var introManager = camera.AddComponent<IntroManager>();
		introManager.intro = intro;
		introManager.eSpawner = Hidden("Enemy Spawner");
		introManager.fSpawner = Hidden("Fighter Spawner");
		introManager.music = Hidden("Music");
		introManager.logos = Hidden("Logos");
		introManager.canvs = Make("Canvas");
		introManager.desiredRot = 10;
		// The main menu reuses the best-score display that the EndGame_ levels show on their own.
		BestScore();
		var post = Make("Post Score");
		var poster = post.AddComponent<PostBestScore>();
		var button = post.AddComponent<Button>();
		button.caption = "Post Your Score";
		// Host's "click Post Your Score" finds this button by its caption and invokes PostScore.
		button.onClick.AddListener(poster.PostScore);
		Make("Planet").AddComponent<SU_Planet>().planetRotation = new Vector3(0, 5, 0);
	}

	static void BestScore()
	{
		var score = Make("Best Score");
		score.AddComponent<Text>();
		score.AddComponent<ShowBestScore>();
	}

	/// A campaign mission (n of 1 to Missions) or, with n 0, a survival level of the planet ("" is Terre).
	static void Level(string planet, int n)
	{
		// The explosion prefab is built first because both missile prefabs use it as their hit
		// Effect.
		var explosion = Explosion();
		var game = Make("Game");
		var manager = game.AddComponent<GameManager>();
		var ui = game.AddComponent<GameUI>();
		ui.skin = Skin();
		ui.Logo = Art("Logo", 400, 200);
		ui.misComplete = Art("Mission Complete", 400, 100);
		ui.y8Logo = Art("Sponsor Logo", 400, 200);
		ui.tex1 = Art("Backdrop");
		ui.planet = planet;
		ui.currentLevel = n;
		// Missions 1 and 2 lead to 2 and 3. Mission 3 and every survival level get 0.
		ui.nextLevel = n > 0 && n < Missions ? n + 1 : 0;
		// Survival's objectives are 999, as GameUI expects; a mission's grow with its number; one mission runs on the timer.
		if (n == 0) manager.objectiveFighter = manager.objectiveCruiser = manager.objectiveStation = 999;
		else if (n == 2 && planet == "")
		{
			// Only "2_mission" (Terre, n = 2) takes this branch. Its objective counts keep
			// GameManager's own defaults.
			manager.timer = true;
			manager.time = 10;
		}
		else
		{
			// Mission 1 needs 2 fighters, 0 cruisers and 0 stations. Mission 3 needs 2, 1 and 1.
			// Osiris and Aberdeen mission 2 need 2, 1 and 0.
			manager.objectiveFighter = 2;
			manager.objectiveCruiser = n >= 2 ? 1 : 0;
			manager.objectiveStation = n >= 3 ? 1 : 0;
		}

		var cockpit = Make("Cockpit Camera");
		// The cockpit camera starts off; its Camera is handed to the indicator below.
		cockpit.AddComponent<Camera>().enabled = false;
		var player = Make("Player");
		// Enemy guns and AIController find their target by this tag.
		player.tag = "Player";
		player.AddComponent<Collider>().radius = 2;
		player.AddComponent<Rigidbody>();
		// An enemy missile deals 200 damage, so 5 hits bring 1000 HP to 0 and destroy the player.
		player.AddComponent<DamageManager>().HP = 1000;
		var indicator = player.AddComponent<ModernIndicator>();
		indicator.Mode = NavMode.Cockpit;
		indicator.Crosshair_in = Art("Crosshair");
		indicator.HlineTexture = Art("Horizon", 400, 4);
		indicator.HlineStepTexture = Art("Horizon Steps", 200, 40);
		indicator.NavTexture = Art("Enemy Marker", 16, 16);
		indicator.CockpitCamera = new[] { cockpit.GetComponent<Camera>() };
		// All four launchers share one 50-damage missile prefab, so a 100-HP fighter falls after 2
		// hits.
		var missile = Missile("Missile", 50, explosion);
		var launchers = new[]
		{
			Launcher(player, "Missiles", missile, 10, 0.2f, 2, false),
			Launcher(player, "Rockets", missile, 4, 0.5f, 3, false),
			Launcher(player, "Cannon", missile, 0, 0.1f, 0, true),
			Launcher(player, "Torpedoes", missile, 2, 1, 4, false)
		};
		// SwitchWeapon cycles through the weapons in this order: Missiles, Rockets, Cannon,
		// Torpedoes, then back to Missiles.
		player.AddComponent<WeaponController>().WeaponLists = launchers;
		player.AddComponent<Plane_Player>();
		var model = Make("Ship Model").AddComponent<RelativeMovement>();
		model.clampRot = 30;
		model.clampFor = 5;

		var camera = Make("Main Camera", -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<FlightView>();
		camera.AddComponent<MouseLock>();
		var health = Make("Health Bar");
		health.AddComponent<Image>();
		health.AddComponent<ShowHealth>();

		var enemyMissile = Missile("Enemy Missile", 200, explosion);
		// The enemies are placed along z at 60, 80, 100 and 140. The z value grows by 20 after
		// each fighter and by 40 after the cruiser.
		float z = 60;
		foreach (string type in new[] { "Fighter", "Fighter", "Cruiser", "Station" })
		{
			var enemy = Make(type, z);
			enemy.tag = "Enemy";
			bool fighter = type == "Fighter";
			// Collider radius and HP grow with the enemy type: 3 and 100 for a fighter, 6 and 200
			// for a cruiser, 10 and 300 for the station.
			enemy.AddComponent<Collider>().radius = fighter ? 3 : type == "Cruiser" ? 6 : 10;
			enemy.AddComponent<DamageManager>().HP = fighter ? 100 : type == "Cruiser" ? 200 : 300;
			var dead = enemy.AddComponent<EnemyDead>();
			dead.type = type;
			dead.fighter = fighter;
			if (fighter)
			{
				var gun = Launcher(enemy, "Enemy Gun", enemyMissile, 5, 1, 2, false);
				gun.TargetTag = new[] { "Player" };
				enemy.AddComponent<WeaponController>().WeaponLists = new[] { gun };
				enemy.AddComponent<Plane_AI>();
				// The first fighter is 60 units from the player at the origin. With AttackRange
				// 50, it turns toward the player but holds fire until it comes closer.
				enemy.GetComponent<AIController>().AttackRange = 50;
			}
			z += fighter ? 20 : 40;
		}
	}

	static WeaponLauncher Launcher(GameObject plane, string name, GameObject missile, int ammo, float delay, float reload, bool infinite)
	{
		var launcher = plane.AddComponent<WeaponLauncher>();
		launcher.Icon = Art(name);
		launcher.Missile = missile;
		launcher.Ammo = launcher.AmmoMax = ammo;
		launcher.Delay = delay;
		launcher.ReloadTime = reload;
		launcher.InfinityAmmo = infinite;
		return launcher;
	}

	static GameObject Missile(string name, int damage, GameObject effect)
	{
		// Engine.Prefab takes the missile out of the scene, so only its Instantiate copies move
		// and collide.
		var missile = Engine.Prefab(new GameObject(name));
		missile.AddComponent<Collider>();
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<MoverBullet>().Lifetime = 3;
		var hit = missile.AddComponent<Damage>();
		hit.Damage = damage;
		hit.Effect = effect;
		return missile;
	}

	static GameObject Explosion()
	{
		var debris = Engine.Prefab(new GameObject("Debris"));
		debris.AddComponent<Rigidbody>();
		var explosion = Engine.Prefab(new GameObject("Explosion"));
		var blast = explosion.AddComponent<Explosion>();
		blast.Force = 500;
		blast.Radius = 20;
		blast.Sounds = new[] { new AudioClip { name = "Explosion" } };
		var pieces = explosion.AddComponent<ExplosionObject>();
		pieces.Prefab = debris;
		// Each explosion spawns 5 copies of the debris prefab.
		pieces.Num = 5;
		pieces.Force = new Vector3(300, 300, 300);
		pieces.Scale = 1;
		explosion.AddComponent<DeadTime>();
		return explosion;
	}

	static void EffectsDemo()
	{
		var effect = Engine.Prefab(new GameObject("Effect"));
		effect.AddComponent<ParticleSystem>().duration = 1.5f;
		effect.AddComponent<WFX_AutoDestructShuriken>();
		effect.AddComponent<WFX_Demo_RandomDir>();
		effect.AddComponent<WFX_Demo_DeleteAfterDelay>().delay = 3;
		effect.AddComponent<Light>();
		effect.AddComponent<WFX_LightFlicker>();
		var quad = new Mesh { name = "Quad", vertices = new[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(1, 1, 0), new Vector3(-1, 1, 0) } };
		effect.AddComponent<ParticleSystemRenderer>().mesh = quad;
		effect.AddComponent<WFX_ParticleMeshBillboard>();
		// The camera at z = -10 faces the wall at z = 10. Engine's MouseDown raycasts from it and
		// picks the nearest collider it hits.
		Make("Main Camera", -10).AddComponent<Camera>();
		var demo = Make("Demo").AddComponent<WFX_Demo>();
		demo.ParticlePrefabs = new[] { effect };
		var wall = Make("Wall", 10);
		wall.AddComponent<Collider>().radius = 5;
		wall.AddComponent<WFX_Demo_Wall>().demo = demo;
	}
}
