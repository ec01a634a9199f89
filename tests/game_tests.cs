// Each part of the game through the real scripts, in the scene that the example builds; one at a time, as the
// stand-in's scene is static.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine.new_scene does not touch GameManager's static counters, so tests compare humvee_destroyed
/// with the value read beforehand.
/// </summary>
public class game_tests {

	StringWriter output = new StringWriter();

	/// <summary>
	/// Each test gets its own writer, so output and last_line hold only that test's printing.
	/// </summary>
	public game_tests() { Console.SetOut(output); }

	// the example's scene at that level, with the briefing tapped away
	static void start(int level) {
		game_scene.build(level);
		// The first frame runs Awake and Start; the tap becomes one ended Touch in the second
		// frame only, which is expected to end the briefing.
		Engine.run_frame();
		Engine.tap();
		Engine.run_frame();
	}

	static InGameGUI gui_script => game_scene.gui.GetComponent<InGameGUI>();

	/// <summary>
	/// Trailing newlines are trimmed first, so this is the last line printed, such as the audio or
	/// ads line of the call just made.
	/// </summary>
	string last_line => output.ToString().TrimEnd().Split('\n').Last();

	[Fact]
	public void the_briefing_of_every_level_stops_time_and_shows_its_statement_until_a_tap() {
		for (int level = 0; level < GameConstants.GetTotalGameLevels(); level++) {
			game_scene.build(level);
			Engine.run(0.5f);
			// Level 0 is expected to be played as level 1.
			int played = Math.Max(level, 1);
			Assert.Equal(played, GameManager.level_no);
			// With timeScale 0, deltaTime is 0, so game time stands still until the tap.
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(-1, gui_script.Mode);
			// The statement's number runs 1 to 10 and then starts again: level 13 gives (12 % 10)
			// + 1 = 3, after 22 spaces.
			Assert.Equal(new string(' ', 22) + ((played - 1) % 10 + 1) + "\n\nEnemies are advancing...\nEleminate all of them", Engine.screen);
			Assert.Equal(played > 10 ? 0.3372549f : 0.93333334f, RenderSettings.fogColor.r);
			Assert.Equal(played > 10 ? 0.20392157f : 0.40392157f, RenderSettings.ambientLight.r);
		}
		Engine.tap();
		Engine.run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("health: 100\ncoins: 0", Engine.screen);

		game_scene.build(1);
		game_scene.gui.GetComponent<game_starter>().play_it_is = true;
		Engine.run_frame();
		Engine.tap();
		Engine.run_frame();
		Assert.Equal(0, gui_script.Mode);
	}

	[Fact]
	public void the_level_cleared_shows_the_flag_and_the_player_reaching_it_wins() {
		start(3);
		// Level 3 has 12 enemies, so 11 kills keep play going, and the twelfth is expected to
		// bring the flag out.
		GameManager.soldier_killed = GameConstants.GetGameLevelEnemies(3) - 1;
		Engine.run(0.1f);
		Assert.Equal(0, gui_script.Mode);
		GameManager.soldier_killed++;
		// Once active, the flag's sphere (radius 2) and the player's (radius 1) both sit at the
		// origin, 0 apart and under 3, so touch_triggers sends OnTriggerEnter to both.
		Engine.run(0.1f);
		Assert.Equal("game won", Engine.screen);
	}

	[Fact]
	public void armour_from_the_prefs_adds_health_and_uses_a_shield() {
		game_scene.build(3);
		// These are set after build writes -1 but before the first frame, so Start reads armour 2
		// and three shields; health is expected at 240 and one shield spent.
		PlayerPrefs.SetInt("armour_selected", 2);
		PlayerPrefs.SetInt("shield_2", 3);
		Engine.run_frame();
		Engine.tap();
		Engine.run(0.1f);
		Assert.StartsWith("health: 240\n", Engine.screen);
		Assert.Equal(2, PlayerPrefs.GetInt("shield_2"));
		Assert.Equal(-1, PlayerPrefs.GetInt("armour_selected"));
	}

	[Fact]
	public void hits_within_the_heal_time_count_only_from_12_and_death_ends_the_game_lost() {
		start(3);
		GameObject player = game_scene.player;
		// Both hits land inside the heal time, so only the first counts: 100 - 5 = 95.
		player.SendMessage("make_damage", 5f);
		player.SendMessage("make_damage", 5f);
		Engine.run_frame();
		Assert.StartsWith("health: 95\n", Engine.screen);
		// A hit of 12 counts even there (95 - 12 = 83); after 1.1 s a 5 counts again (83 - 5 =
		// 78).
		player.SendMessage("make_damage", 12f);
		Engine.run(1.1f);
		player.SendMessage("make_damage", 5f);
		Engine.run_frame();
		Assert.StartsWith("health: 78\n", Engine.screen);
		player.SendMessage("use_medic_kit");
		Engine.run_frame();
		Assert.StartsWith("health: 100\n", Engine.screen);
		player.SendMessage("make_damage", 100f);
		Engine.run_frame();
		Assert.Equal("game lost", Engine.screen);
	}

	[Fact]
	public void a_tap_in_play_fires_a_bullet_that_damages_an_enemy_but_not_during_the_draw() {
		start(3);
		// Right after the briefing the draw runs, so WeaponController returns before reading the
		// tap.
		Engine.tap();
		Engine.run_frame();
		Assert.DoesNotContain(Engine.objects, o => o.name == "bullet(Clone)");
		Engine.run(1);
		// 97 damage first, so one bullet from (0, 1, 0), heading 100 units along +z, is expected
		// to finish the humvee.
		game_scene.humvee.SendMessage("damage", 97);
		int destroyed = GameManager.humvee_destroyed;
		Engine.tap();
		Engine.run_frame();
		Assert.Contains(Engine.objects, o => o.name == "bullet(Clone)");
		Engine.run(0.5f);
		Assert.Equal(destroyed + 1, GameManager.humvee_destroyed);
		Assert.Contains(Engine.objects, o => o.name == "explosion(Clone)");
	}

	[Fact]
	public void the_humvee_drives_up_stops_and_shoots_and_only_damage_past_its_health_or_explode_wrecks_it() {
		start(3);
		// 12 s is 600 frames, enough for the humvee, starting 40 units out, to stop 4.5 to 15 from
		// the player.
		Engine.run(12);
		Vector3 stopped = game_scene.humvee.transform.position;
		Assert.InRange(Vector3.Distance(stopped, game_scene.player.transform.position), 4.5f, 15);
		Engine.run(2);
		// Vector3 == allows 1e-5 of difference; its fire has lowered health meanwhile.
		Assert.Equal(stopped, game_scene.humvee.transform.position);
		Assert.DoesNotContain("health: 100", Engine.screen);

		int destroyed = GameManager.humvee_destroyed;
		// 100 damage is expected to leave the humvee in place; explode removes it, counts it and
		// leaves a wreck clone.
		game_scene.humvee.SendMessage("damage", 100);
		Engine.run_frame();
		Assert.Contains(game_scene.humvee, Engine.objects);
		game_scene.humvee.SendMessage("explode");
		Engine.run_frame();
		Assert.Equal(destroyed + 1, GameManager.humvee_destroyed);
		Assert.DoesNotContain(game_scene.humvee, Engine.objects);
		Assert.Contains(Engine.objects, o => o.name == "humvee wreck(Clone)");
		Assert.DoesNotContain(Engine.objects, o => o.name == "explosion(Clone)");
	}

	[Fact]
	public void the_soldier_runs_180_units_and_is_removed_4_s_after_the_player_is_40_past_it() {
		game_scene.build(3);
		// The briefing holds time at 0, but the removal time 0 has come, so the humvee goes in the
		// first frame.
		Object.Destroy(game_scene.humvee);
		Engine.run(1);
		Assert.Equal(130, game_scene.soldier.transform.position.z);
		Engine.tap();
		Engine.run(1);
		// One second of play moves the soldier about 10 units.
		Assert.Equal(120, game_scene.soldier.transform.position.z, 0.5f);
		Engine.run(19.8f); // past z = -40 at 17 s, within 1 of z = -50 from 18 s
		Assert.InRange(game_scene.soldier.transform.position.z, -50, -49);
		Assert.Contains(game_scene.soldier, Engine.objects);
		// It passes z = -40 after 170 units, at 17 s; play time goes from 20.8 to 21.2 s, past 17
		// + 4 = 21.
		Engine.run(0.4f);
		Assert.DoesNotContain(game_scene.soldier, Engine.objects);
	}

	[Fact]
	public void the_music_plays_at_start_and_changes_to_clip1_or_else_clip2() {
		game_scene.build(3);
		// Start is expected to play clip1, the clip build put on the audio source.
		Engine.run_frame();
		Assert.Contains("audio: playing clip1", output.ToString());
		ingame_music tunes = game_scene.music.GetComponent<ingame_music>();
		tunes.change_music(2);
		Assert.Equal("audio: playing clip2", last_line);
		tunes.change_music(1);
		Assert.Equal("audio: playing clip1", last_line);
	}

	[Fact]
	public void the_weapon_draw_blocks_fire_until_it_turns_to_its_angle_or_its_animation_ends() {
		start(3);
		WeaponController controller = game_scene.weapon.GetComponent<WeaponController>();
		// The draw starts from a 60-degree yaw; at 0.3 s it should be at 20 to 45 degrees, and at
		// 0.6 s back at zero.
		Engine.run(0.3f);
		Assert.True(controller.play_anim);
		Assert.InRange(game_scene.weapon.transform.localEulerAngles.y, 20, 45);
		Engine.run(0.3f);
		Assert.False(controller.play_anim);
		Assert.Equal(Vector3.zero, game_scene.weapon.transform.localEulerAngles);

		game_scene.build(3);
		// With an Animation, the draw is expected to last the stub's 1 s clip: still on at 0.9 s,
		// over at 1.1 s.
		game_scene.weapon.GetComponent<play_animation>().anim = game_scene.weapon.AddComponent<Animation>();
		Engine.run_frame();
		Engine.tap();
		Engine.run(0.9f);
		Assert.True(game_scene.weapon.GetComponent<WeaponController>().play_anim);
		Engine.run(0.2f);
		Assert.False(game_scene.weapon.GetComponent<WeaponController>().play_anim);
	}

	[Fact]
	public void look_at_player_turns_to_it_rotate_spins_and_destroy_after_removes_its_object() {
		start(3);
		// 1.9 s is 95 frames at 10 degrees each, so the yaw should grow by 950 % 360 = 230.
		float spun = game_scene.pickup.transform.localEulerAngles.y;
		Object.Instantiate(game_scene.explosion, Vector3.zero, Quaternion.identity);
		Engine.run(1.9f);
		// From (10, 0, 10) to the player at the origin is (-10, 0, -10) / 14.14 = (-0.7071, 0,
		// -0.7071).
		Assert.Equal(0, Vector3.Distance(game_scene.turret.transform.forward, new Vector3(-0.7071f, 0, -0.7071f)), 2);
		Assert.Equal((spun + 95 * 10) % 360, game_scene.pickup.transform.localEulerAngles.y, 2);
		Assert.Contains(Engine.objects, o => o.name == "explosion(Clone)");
		Engine.run(0.2f);
		Assert.DoesNotContain(Engine.objects, o => o.name == "explosion(Clone)");
	}

	[Fact]
	public void game_constants_give_the_enemies_levels_and_air_strikes() {
		Assert.Equal(12, GameConstants.GetGameLevelEnemies(3));
		Assert.Equal(31, GameConstants.GetTotalGameLevels());
		Assert.Equal(3, GameConstants.GAME_LEVEL_AIRSTRIKE[25]);
	}

	[Fact]
	public void a_coin_pack_adds_its_coins_and_the_scene_shows_the_total() {
		Engine.new_scene();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<store>();
		purchase_succeeded billing = new GameObject("purchase_succeeded").AddComponent<purchase_succeeded>();
		PlayerPrefs.SetInt("total_coins", 100);
		Engine.run_frame();
		billing.coins2PurchaseSuccessCb();
		Engine.run_frame();
		// The store alone draws the screen here: 100 + 2500 = 2600.
		Assert.Equal("coins: " + (100 + store.deals_prices[1]), Engine.screen);

		// start empties PlayerPrefs, so the fourth pack gives exactly 15000.
		start(3);
		game_scene.shop.GetComponent<purchase_succeeded>().coins4PurchaseSuccessCb();
		Engine.run_frame();
		Assert.EndsWith("coins: " + store.deals_prices[3], Engine.screen);
	}

	[Fact]
	public void the_banner_shows_until_ads_are_bought() {
		start(3);
		Assert.Contains("ads: banner shown", output.ToString());
		// The purchase is expected to save ads_bought, clear the static flag and destroy the
		// banner at once.
		game_scene.shop.GetComponent<purchase_succeeded>().ads_purchased_CB();
		Assert.Equal(1, PlayerPrefs.GetInt("ads_bought"));
		Assert.False(purchase_succeeded.should_show_ads);
		Assert.Equal("ads: banner destroyed", last_line);

		output.GetStringBuilder().Clear();
		game_scene.build(3);
		// This is set before the first frame, so Start is expected to print no ads line.
		PlayerPrefs.SetInt("ads_bought", 1);
		Engine.run_frame();
		Assert.DoesNotContain("ads:", output.ToString());
	}
}
