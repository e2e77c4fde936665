/*
 * Each fact loads a level with Play.Load and drives it with text commands to Play.Run: waits, held
 * keys, axis values, key presses, and clicks by caption or by screen point. It then checks the
 * screen text those calls return, objects found by name or type, PlayerPrefs, and the stub
 * engine's static state. In that text, captions appear in brackets and a newly loaded level
 * appears as "== name ==". PlayerPrefs, Screen, AudioListener and the other stub statics are
 * shared by all facts.
 */
using System;
using System.Linq;
using Idnet;
using UnityEngine;
using Xunit;

/// One test a job of ../shared/jobs.md, each loading its level through the start and playing it.
public class JobTests
{
	[Fact]
	public void Intro_turns_the_camera_then_enables_the_menu()
	{
		string screen = Play.Load("Mainmenu");
		Assert.Contains("log: Error: Autologin failed", screen);
		var intro = Play.Find<IntroManager>();
		Play.Run("wait 55");
		Assert.True(intro.eSpawner.activeSelf && intro.fSpawner.activeSelf && intro.music.activeSelf && intro.logos.activeSelf);
		Assert.False(intro.canvs.activeSelf);
		Assert.InRange(intro.desiredRot, 1, 9);
		// With desiredRot between 1 and 9, the camera's x angle settles at 350 plus it. Since
		// eulerAngles reports 0 to 360, a desiredRot of 4 reads 354, that is -6 degrees.
		Assert.Equal(350 + intro.desiredRot, intro.transform.eulerAngles.x, 2);
		Assert.False(intro.GetComponent<Mainmeu>().enabled);
		// Fifteen more waits bring the Campaign button up, 70 in all; this is why the menu facts
		// wait 70 before clicking.
		Assert.Contains("[Campaign]", Play.Run("wait 15"));
	}

	[Fact]
	public void Main_menu_opens_one_planet_panel_and_loads_its_levels()
	{
		Play.Load("Mainmenu");
		Play.Run("wait 70");
		var menu = Play.Find<Mainmeu>();
		Play.Run("click Campaign");
		Assert.True(menu.Choose_Planet_Campaign.activeSelf);
		Assert.False(menu.Choose_Planet_Free_Game.activeSelf);
		Play.Run("click Survival");
		Assert.False(menu.Choose_Planet_Campaign.activeSelf);
		Assert.True(menu.Choose_Planet_Free_Game.activeSelf);
		string login = Play.Run("click Login/Register");
		Assert.Contains("sign-in opened", login);
		Assert.Contains("[Login/Register]", login);
		Assert.DoesNotContain("achievements", Play.Run("click Achievements"));
		Assert.Contains("== Osiris ==", Play.Run("click Osiris"));
		Play.Load("Mainmenu");
		Assert.Contains("== 1_mission_Aberdeen ==", Play.Run("wait 70", "click Campaign", "click Aberdeen"));
	}

	[Fact]
	public void Main_menu_welcomes_a_signed_in_player_and_lists_achievements()
	{
		Play.Load("Mainmenu", "Ann");
		string screen = Play.Run("wait 70", "click Achievements");
		Assert.Contains("[Welcome Ann!]", screen);
		Assert.Contains("Idnet achievements of Ann", screen);
		Assert.Contains("Idnet leaderboard", Play.Run("click Leaderboard"));
	}

	[Fact]
	public void Missiles_kill_the_enemy_ahead_and_its_explosion_pushes_and_scatters()
	{
		Play.Load("1_mission");
		var game = Play.Find<GameManager>();
		// A bare Collider and Rigidbody are placed near the enemy. Stub rigidbodies have no
		// gravity, so a nonzero velocity afterwards can only come from a force such as the
		// explosion's push.
		var body = new GameObject("Body");
		body.transform.position = new Vector3(0, 4, 60);
		body.AddComponent<Collider>();
		body.AddComponent<Rigidbody>();
		string screen = Play.Run("hold Mouse0 15", "wait 40");
		Assert.Single(Play.Named("Fighter"));
		Assert.Equal(8, Play.Named("Player")[0].GetComponent<WeaponLauncher>().Ammo);
		Assert.Equal((250, 1, 1), (game.Score, game.Killed, game.killedFighter));
		Assert.Contains("Destroy enemy fighters: 1/2", screen);
		Assert.Contains("Sound: Explosion", screen);
		Assert.NotEqual(Vector3.zero, body.GetComponent<Rigidbody>().velocity);
		Assert.NotEmpty(Play.Named("Debris"));
		Play.Run("wait 120");
		Assert.Empty(Play.Named("Debris"));
	}

	[Fact]
	public void Campaign_mission_completes_and_leads_to_the_next()
	{
		Assert.Contains("Destroy enemy fighters: 0/2", Play.Load("1_mission"));
		Assert.Contains("Well done, pilot!", Play.Run("hold Mouse0 60", "wait 40"));
		Assert.Contains("== 2_mission ==", Play.Run("click Next Mission"));
	}

	[Fact]
	public void Survival_game_over_keeps_the_best_score_and_offers_its_buttons()
	{
		// The stored best of 100000 is above the run's 250. The game-over screen must still show
		// 250, and the stored value must stay.
		PlayerPrefs.SetInt("sT", 100000);
		Assert.Contains("Kills 0", Play.Load("Invasion"));
		string hud = Play.Run("hold Mouse0 15", "wait 40");
		Assert.Contains("Kills 1", hud);
		Assert.Contains("Score 250", hud);
		string over = Play.Run("wait 1500");
		Assert.Empty(Play.Named("Player"));
		Assert.Contains(" Your Total Score: 250", over);
		Assert.Equal(100000, PlayerPrefs.GetInt("sT"));
		Assert.Contains("sign-in opened", Play.Run("click Submit Your Score"));
		Assert.Contains("Idnet leaderboard", Play.Run("click Leaderboard"));
		string again = Play.Run("click Restart");
		Assert.Contains("== Invasion ==", again);
		Assert.Contains("Kills 0", again);
	}

	[Fact]
	public void Pause_menu_stops_the_player_and_offers_instructions_and_settings()
	{
		Play.Load("1_mission");
		var player = Play.Find<PlayerController>();
		// While paused, the player controller is inactive, so held fire neither moves the ship nor
		// launches a missile.
		Assert.Contains("[Resume]", Play.Run("key P"));
		Assert.False(player.Active);
		var position = player.transform.position;
		Play.Run("hold Mouse0 20");
		Assert.Equal(position, player.transform.position);
		Assert.Empty(Play.Named("Missile"));
		Assert.Contains("Press Left Mouse Button to shoot.", Play.Run("click Instructions"));
		Assert.Contains("[Resume]", Play.Run("click Back"));
		Play.Run("click Settings");
		bool full = Screen.fullScreen;
		Play.Run("click Switch Fullscreen");
		Assert.NotEqual(full, Screen.fullScreen);
		// Engine.Drawn still holds the settings frame, so the slider's rect is read there. The
		// click goes a quarter of the width in and 5 pixels down, and HorizontalSlider maps it to
		// leftValue + 0.25 × (rightValue - leftValue). With x 100 and width 200 the click is at
		// 150, so the expected 0.25 implies a 0 to 1 range.
		var slider = Engine.Drawn.First(d => d.kind == "Slider").rect;
		Play.Run("click " + (slider.x + slider.width / 4) + " " + (slider.y + 5));
		Assert.Equal(0.25f, AudioListener.volume, 2);
		Play.Run("click Back");
		Assert.Contains("Objectives:", Play.Run("click Resume"));
		Assert.True(player.Active);
		Assert.NotEqual(position, player.transform.position);
		Assert.Contains("== Mainmenu ==", Play.Run("key P", "click Quit to Main Menu"));
	}

	[Fact]
	public void Sponsor_logo_calls_the_sdk_with_the_game_name()
	{
		Play.Load("Invasion");
		Assert.Contains("Play More Games", Play.Run("key P"));
		Assert.Contains("sponsor page opened for Terre Defense", Play.Run("click"));
	}

	[Fact]
	public void Achievements_unlock_for_kill_milestones_and_planets()
	{
		Play.Load("Invasion", "Cy");
		Assert.Contains("achievement unlocked: First Blood", Play.Run("hold Mouse0 15", "wait 40"));
		string all = Play.Run("hold Mouse0 300", "wait 60");
		Assert.Contains("achievement unlocked: Galactic Rambo", all);
		Assert.Contains("achievement unlocked: That's no moon...", all);
		Play.Load("3_mission_Aberdeen", "Cy");
		// The static Terre and Osiris flags are set after loading, so this Aberdeen run sees both
		// other planets as done.
		IntroManager.Terre = IntroManager.Osiris = true;
		string done = Play.Run("hold Mouse0 300", "wait 60");
		Assert.Contains("achievement unlocked: The Savior", done);
		Assert.Contains("achievement unlocked: The Legend", done);
	}

	[Fact]
	public void Best_scores_show_each_planet_and_the_total_and_post_it()
	{
		Play.Reset("Di");
		I.Post("ScoreTerre", 10);
		I.Post("ScoreOsiris", 20);
		I.Post("ScoreAberdeen", 30);
		// Before any scores arrive, the menu shows a loading line. One wait later it lists each
		// planet and their sum: 10 + 20 + 30 = 60.
		Assert.Contains("Loading your Best Score...", Host.Load("Mainmenu"));
		Assert.Contains("Terre Score: 10 / Osiris Score: 20 / Aberdeen Score: 30 /   / Total Score: 60", Play.Run("wait 1"));
		Assert.Contains("Di 60", Play.Run("click Post Your Score"));
		// Without a signed-in player, the scores come from PlayerPrefs: sT, s0 and sA show as
		// Terre, Osiris and Aberdeen, totalling 600.
		Play.Reset();
		PlayerPrefs.SetInt("sT", 100);
		PlayerPrefs.SetInt("s0", 200);
		PlayerPrefs.SetInt("sA", 300);
		Assert.Contains("Terre Score: 100 / Osiris Score: 200 / Aberdeen Score: 300 /   / Total Score: 600", Host.Load("EndGame_Terre"));
		Play.Load("Mainmenu");
		Assert.Contains("sign-in opened", Play.Run("click Post Your Score"));
	}

	[Fact]
	public void Health_bar_follows_the_players_hit_points()
	{
		Play.Load("Invasion");
		string screen = Play.Run("wait 100");
		int hp = Play.Named("Player")[0].GetComponent<DamageManager>().HP;
		Assert.InRange(hp, 1, 999);
		// The bar shows HP over 1000 with two decimals, so 730 reads "Health Bar: 0.73". The range
		// check means the player was hurt but still alive.
		Assert.Contains("Health Bar: " + (hp / 1000f).ToString("0.00"), screen);
	}

	[Fact]
	public void Cockpit_view_draws_the_crosshair_markers_horizon_and_speed_and_switches_cameras()
	{
		Play.Load("1_mission");
		var player = Play.Named("Player")[0];
		Play.Run("axis Horizontal 1", "wait 10", "axis Horizontal 0");
		Assert.NotNull(Play.Drawn("Crosshair"));
		Assert.Equal(4, Engine.Drawn.Count(d => d.text == "Enemy Marker"));
		double roll = player.transform.eulerAngles.z * Math.PI / 180;
		Assert.NotEqual(0, roll);
		// RotateAroundPivot on an identity GUI matrix puts the sine of its angle at [1, 0].
		// Matching sin(roll) therefore shows the horizon turned by the ship's z angle; a 30 degree
		// roll gives 0.5.
		Assert.Equal(Math.Sin(roll), Play.Drawn("Horizon").matrix[1, 0], 3);
		Assert.NotNull(Play.Drawn(player.GetComponent<Rigidbody>().velocity.magnitude.ToString()));
		var main = Play.Named("Main Camera")[0].GetComponent<Camera>();
		var cockpit = Play.Named("Cockpit Camera")[0].GetComponent<Camera>();
		// Camera.main is the first enabled camera, so each C press must also disable the other
		// camera.
		Play.Run("key C");
		Assert.Equal(cockpit, Camera.main);
		Assert.False(main.enabled);
		Play.Run("key C");
		Assert.Equal(main, Camera.main);
		Assert.False(cockpit.enabled);
	}

	[Fact]
	public void Ship_model_tilts_within_its_limits_and_settles_back()
	{
		Play.Load("1_mission");
		var model = Play.Named("Ship Model")[0].transform;
		// Full input on all three axes drives the model to its limits: roll 330 (-30 degrees),
		// pitch 355 (-5), and a forward offset of 5 to 5.5. Releasing the axes returns position
		// and angles to zero within Vector3's 1e-5 equality tolerance.
		Play.Run("axis Horizontal 1", "axis Mouse Y 1", "axis Vertical 1", "wait 60");
		Assert.Equal(330, model.eulerAngles.z, 1);
		Assert.Equal(355, model.eulerAngles.x, 1);
		Assert.InRange(model.position.z, 5, 5.5f);
		Play.Run("axis Horizontal 0", "axis Mouse Y 0", "axis Vertical 0", "wait 200");
		Assert.Equal(Vector3.zero, model.position);
		Assert.Equal(Vector3.zero, model.eulerAngles);
	}

	[Fact]
	public void Planet_turns_its_rotation_every_second()
	{
		Play.Load("Mainmenu");
		var planet = Play.Find<SU_Planet>().transform;
		float before = planet.eulerAngles.y;
		Play.Run("wait 50");
		Assert.Equal(before + 5, planet.eulerAngles.y, 2);
	}

	[Fact]
	public void Effect_spawns_on_the_wall_faces_the_camera_flickers_and_ends()
	{
		Play.Load("WFX_Demo");
		// The screen centre gives 2 × 640 / 1280 - 1 = 0 for both ScreenPointToRay offsets, so the
		// ray runs straight along the camera's forward.
		Play.Run("click 640 360");
		var effect = Play.Named("Effect").Single();
		Assert.Equal(new Vector3(0, 0, 5), effect.transform.position);
		Assert.Equal(new Vector3(0, 0, -1), effect.transform.forward);
		var mesh = effect.GetComponent<ParticleSystemRenderer>().mesh;
		Assert.Equal(new Vector3(-1, -1, 0), effect.transform.rotation * mesh.vertices[0]);
		var light = effect.GetComponent<Light>();
		// The Select is lazy: its six waits run only when Count enumerates it. Enumerating seen
		// again would run six more waits.
		var seen = Enumerable.Range(0, 6).Select(i => { Play.Run("wait 1"); return light.enabled; }).Distinct();
		Assert.Equal(2, seen.Count());
		Play.Run("wait 100");
		Assert.Empty(Play.Named("Effect"));
	}
}
