/*
 * Each test loads a level through Play, which resets the global game state, then drives the host
 * with text commands such as key, hold, wait, axis and click. It checks component fields, the
 * items drawn in the last frame, or the screen text that the commands return. Because that state
 * is global, the tests run one at a time, and a test that loads a second level gets a fresh state
 * again.
 */
using System.Linq;
using Idnet;
using UnityEngine;
using Xunit;

/// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void Weapons_switch_in_turn_and_reload_when_empty()
	{
		Play.Load("Invasion");
		var weapons = Play.Named("Player")[0].GetComponent<WeaponController>();
		Play.Run("key Mouse1");
		Assert.Equal(1, weapons.CurrentWeapon);
		// Only the textures drawn at x 10 are taken, sorted by y from largest to smallest, so the
		// names come out in the order the icons are stacked.
		var icons = Engine.Drawn.Where(d => d.kind == "Texture" && d.rect.x == 10).OrderByDescending(d => d.rect.y).Select(d => d.text);
		Assert.Equal(new[] { "Rockets", "Cannon", "Torpedoes", "Missiles" }, icons);
		// Firing for 80 frames empties weapon 1, and the screen then shows a percentage line for
		// the reload.
		Assert.Matches(@"\n\d+%\n", Play.Run("hold Mouse0 80"));
		Assert.Equal(0, weapons.WeaponLists[1].Ammo);
		Play.Run("wait 160");
		Assert.Equal(4, weapons.WeaponLists[1].Ammo);
		// The turn goes 1 → 2 here, then 3 and back to 0 below, so four switches in all wrap
		// around the four weapons.
		Play.Run("key Mouse1", "hold Mouse0 3");
		// Three frames of fire with this weapon leave no label drawn at x 90.
		Assert.Null(Engine.Drawn.FirstOrDefault(d => d.kind == "Label" && d.rect.x == 90));
		Play.Run("key Mouse1", "key Mouse1");
		Assert.Equal(0, weapons.CurrentWeapon);
	}

	[Fact]
	public void Steering_keeps_the_speed_within_its_limits_and_flies_along_the_nose()
	{
		Play.Load("Invasion");
		var plane = Play.Find<PlayerController>();
		var body = plane.GetComponent<Rigidbody>();
		Play.Run("axis Vertical 1", "hold Mouse0 160");
		// After 160 frames of full throttle, the speed is held at SpeedMax rather than going past
		// it.
		Assert.Equal(plane.SpeedMax, plane.Speed);
		Play.Run("axis Vertical -1", "axis Horizontal 1", "wait 200");
		Assert.Equal(plane.SpeedMin, plane.Speed);
		// A roll input of 1 tilts the plane, so its z angle is no longer zero.
		Assert.NotEqual(0, plane.transform.eulerAngles.z);
		Play.Run("axis Horizontal 0", "axis Mouse X 1", "wait 20");
		// Once the roll is released and the mouse steers, the velocity is exactly the nose
		// direction times the minimum speed.
		Assert.Equal(plane.transform.forward * plane.SpeedMin, body.velocity);
	}

	[Fact]
	public void Objectives_count_only_their_exact_type_up_to_the_target_and_999_never_completes()
	{
		Play.Load("1_mission");
		var game = Play.Find<GameManager>();
		// Neither call counts: the match is on the exact, case-sensitive type, and this mission
		// does not count cruisers.
		game.AddObjective("fighter");
		game.AddObjective("Cruiser");
		Assert.Equal((0, 0), (game.killedFighter, game.killedCruiser));
		// Three kills leave the count at 2, so counting stops at the mission's target.
		for (int i = 0; i < 3; i++) game.AddObjective("Fighter");
		Assert.Equal(2, game.killedFighter);
		Assert.Contains("Well done, pilot!", Play.Run("wait 1"));
		Play.Load("Invasion");
		game = Play.Find<GameManager>();
		// Targets of 999 never complete, so after 999 kills of each type the UI stays in mode 0.
		for (int i = 0; i < 999; i++) foreach (string type in new[] { "Fighter", "Cruiser", "Station" }) game.AddObjective(type);
		Play.Run("wait 1");
		Assert.Equal(0, Play.Find<GameUI>().Mode);
	}

	[Fact]
	public void Enemies_score_once_fighters_only_for_the_player_and_enemy_fire_spares_them()
	{
		Play.Load("Invasion");
		var game = Play.Find<GameManager>();
		var fighters = Play.Named("Fighter");
		// 225 frames of enemy fire leave the fighter untouched, while the player is hurt but still
		// alive.
		Play.Run("wait 225");
		Assert.Equal(100, fighters[0].GetComponent<DamageManager>().HP);
		Assert.InRange(Play.Named("Player")[0].GetComponent<DamageManager>().HP, 1, 999);
		// A fighter killed by another fighter adds neither score nor a kill.
		fighters[0].GetComponent<DamageManager>().ApplyDamage(100, fighters[1]);
		Assert.Equal((0, 0), (game.Score, game.killedFighter));
		var cruiser = Play.Named("Cruiser")[0].GetComponent<DamageManager>();
		cruiser.ApplyDamage(500, null);
		// A second hit on the destroyed cruiser adds nothing, so its 250 points and its kill count
		// once.
		cruiser.ApplyDamage(500, null);
		Assert.Equal((250, 1, 1), (game.Score, game.Killed, game.killedCruiser));
		Play.Run("wait 1");
		Assert.Empty(Play.Named("Cruiser"));
	}

	[Fact]
	public void Game_over_raises_a_beaten_best_offline_and_signed_in()
	{
		// An offline best of 100 is stored first, so the 250 from this game has to replace it.
		PlayerPrefs.SetInt("s0", 100);
		Play.Load("Osiris");
		Play.Run("hold Mouse0 15", "wait 1500");
		Assert.Equal(250, PlayerPrefs.GetInt("s0"));
		Play.Reset("Bo");
		I.Post("ScoreAberdeen", 100);
		Host.Load("Aberdeen");
		Assert.Contains(" Your Total Score: 250", Play.Run("hold Mouse0 15", "wait 1500"));
		int stored = 0;
		// Reads back the signed-in best, which the game over raised from 100 to 250.
		I.Get<int>("ScoreAberdeen", (saved, error) => stored = saved.Value);
		Assert.Equal(250, stored);
		Assert.Contains("Bo 250", Play.Run("click Submit Your Score"));
	}

	[Fact]
	public void Game_screen_waits_for_a_player_that_is_not_there_yet()
	{
		Play.Load("Nowhere");
		var game = new GameObject("Game");
		var manager = game.AddComponent<GameManager>();
		// These targets keep the objectives from completing while the screen runs without a
		// player.
		manager.objectiveFighter = manager.objectiveCruiser = manager.objectiveStation = 999;
		game.AddComponent<GameUI>();
		string screen = Play.Run("wait 1", "wait 1");
		Assert.DoesNotContain("Exception", screen);
		Assert.DoesNotContain("Kills", screen);
	}

	[Fact]
	public void Signed_in_game_over_totals_a_first_best_and_a_best_saved_before_the_load_answers()
	{
		Play.Load("Invasion", "Gu");
		Assert.Contains(" Your Total Score: 250", Play.Run("hold Mouse0 15", "wait 1500"));
		Assert.Contains("Gu 250", Play.Run("click Submit Your Score"));
		Play.Reset("Fe");
		I.Post("ScoreTerre", 100);
		Host.Load("Invasion");
		// After these 40 frames, the game-over load of the best score has not yet answered.
		Play.Run("hold Mouse0 15", "wait 40");
		// The save's answer comes before the game-over screen's load.
		Play.Find<GameUI>().SaveBestScore();
		Assert.Contains(" Your Total Score: 250", Play.Run("wait 1500"));
	}

	[Fact]
	public void Campaign_game_over_says_so_and_its_main_menu_starts_the_intro()
	{
		Play.Load("1_mission");
		string over = Play.Run("wait 1500");
		Assert.Contains("Game Over", over);
		Assert.DoesNotContain("Submit Your Score", over);
		// After the main menu, 70 frames pass before the intro shows its campaign entry.
		Assert.Contains("[Campaign]", Play.Run("click Main menu", "wait 70"));
	}

	[Fact]
	public void Last_mission_marks_the_planet_and_ends_on_its_page()
	{
		Play.Load("3_mission_Osiris");
		// Clearing the last mission offers no next mission and marks the planet.
		string done = Play.Run("hold Mouse0 300", "wait 60");
		Assert.DoesNotContain("[Next Mission]", done);
		Assert.True(IntroManager.Osiris);
		Assert.Contains("== EndGame_Osiris ==", Play.Run("click Main menu"));
	}

	[Fact]
	public void Timer_mission_counts_down_then_completes()
	{
		Assert.Contains("Help will arrive in: ", Play.Load("2_mission"));
		var game = Play.Find<GameManager>();
		float time = game.time;
		Play.Run("wait 10");
		// 10 frames take 0.1 s off the timer, so each frame counts as 0.01 s.
		Assert.Equal(time - 0.1f, game.time, 3);
		Assert.Contains("Well done, pilot!", Play.Run("hold Mouse0 60", "wait 1000"));
	}

	[Fact]
	public void Cursor_is_freed_in_menus_and_locked_by_a_click_in_play()
	{
		Play.Load("1_mission");
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// Pausing frees the cursor, and a click inside the menu does not lock it again.
		Play.Run("key P", "hold Mouse0 1");
		Assert.False(MouseLock.MouseLocked);
		Assert.True(Cursor.visible);
		Play.Run("click Resume");
		Assert.False(MouseLock.MouseLocked);
		// Only a click made during play locks the cursor and hides it.
		Play.Run("hold Mouse0 1");
		Assert.True(MouseLock.MouseLocked);
		Assert.False(Cursor.visible);
	}

	[Fact]
	public void Sponsor_page_draws_only_the_logo_and_resolves_its_address()
	{
		Play.Reset();
		// The page address is set before the level loads, so Awake reads it.
		Application.absoluteURL = "https://games.y8.com/play/terre";
		Host.Load("Invasion");
		Assert.DoesNotContain("Play More Games", Play.Run("key P"));
		Assert.NotNull(Play.Drawn("Sponsor Logo"));
		// No button is drawn with empty text.
		Assert.DoesNotContain(Engine.Drawn, d => d.kind == "Button" && d.text == "");
		var ui = Play.Find<GameUI>();
		ui.CheckSiteURL = true;
		ui.Awake();
		Assert.Equal("games.y8.com", ui.DomainName);
	}

	[Fact]
	public void Best_score_counts_a_failed_read_as_zero()
	{
		Play.Load("EndGame_Aberdeen", "Ed");
		Assert.Contains("Total Score: 0", Play.Run("wait 1"));
	}

	[Fact]
	public void Effect_is_removed_after_its_delay_when_that_comes_first()
	{
		Play.Load("WFX_Demo");
		// The delay is changed on the prefab, so each effect spawned by the click carries the new
		// value.
		Play.Find<WFX_Demo>().ParticlePrefabs[0].GetComponent<WFX_Demo_DeleteAfterDelay>().delay = 0.5f;
		Play.Run("click 640 360", "wait 25");
		Assert.Empty(Play.Named("Effect"));
	}

	[Fact]
	public void Host_says_what_it_does_not_know()
	{
		// The host reports unknown input as screen text and does not throw.
		Assert.Contains("Empty level: Nowhere", Play.Load("Nowhere"));
		Assert.Contains("unknown button: Fly", Play.Run("click Fly"));
		Assert.Contains("unknown key: Q", Play.Run("key Q"));
		Assert.Contains("unknown command: jump", Play.Run("jump"));
	}
}
