// The start: does the host's part for the game's scripts. It builds the game scene in code, tells it that
// level 1 (the game scene) was loaded, and plays: half a second of game, then a tap, for each line of
// standard input; then up to 30 s more, until the game ends. Blank objects stand for the art.
using System;
using UnityEngine;

game_scene.build(args.Length > 0 ? int.Parse(args[0]) : 1);
InGameGUI gui_script = game_scene.gui.GetComponent<InGameGUI>();
float humvee_reported = -1;
int frame_no = 0;
while (Console.ReadLine() != null) {
	play(25);
	Engine.tap();
}
play(1500);

// runs frames until the game ends; each second, says how far the humvee is when that has changed
void play(int frames) {
	for (int i = 0; i < frames && gui_script.Mode < 1; i++) {
		Engine.run_frame();
		if (++frame_no % 50 != 0 || !Engine.objects.Contains(game_scene.humvee)) continue;
		float distance = Vector3.Distance(game_scene.humvee.transform.position, game_scene.player.transform.position);
		if (distance != humvee_reported) Console.WriteLine("humvee: " + (humvee_reported = distance).ToString("0.0") + " units from the player");
	}
}

public static class game_scene {

	public static GameObject gui, player, weapon, humvee, explosion, soldier, pickup, turret, music, shop;

	public static void build(int level) {
		Engine.new_scene();
		GameManager.level_no = level;
		PlayerPrefs.SetInt("armour_selected", -1); // no armour was chosen in the menu

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		gui = new GameObject("ingamegui");
		gui.tag = "ingamegui";
		gui.AddComponent<InGameGUI>();
		game_starter starter = gui.AddComponent<game_starter>();
		starter.skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };
		starter.statement_bg = new Texture2D();
		starter.sky_1 = new Material();
		starter.sky_2 = new Material();
		starter.Direction_light_1 = new GameObject("Directional light 1");
		starter.Direction_light_2 = new GameObject("Directional light 2");
		gui.AddComponent<GameManager>();

		GameObject level_manager = new GameObject("level_manager");
		level_manager.tag = "level_manager";
		LevelManager numbers = level_manager.AddComponent<LevelManager>();
		numbers.number_of_enemies = new int[GameConstants.GetTotalGameLevels()];
		numbers.number_of_helis = new int[GameConstants.GetTotalGameLevels()];
		for (int i = 0; i < numbers.number_of_enemies.Length; i++) numbers.number_of_enemies[i] = GameConstants.GetGameLevelEnemies(i);

		GameObject flag = new GameObject("flag"); // where the player stands: no script here moves the player
		flag.AddComponent<FlagCollider>();
		flag.AddComponent<SphereCollider>().radius = 2;
		flag.SetActive(false);
		GameObject spawner = new GameObject("enemy_spawner");
		spawner.tag = "enemy_spawner";
		spawner.AddComponent<enemy_spawner>().flag = flag;

		player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<player_damage_controller>().damage_shower_texture = player.AddComponent<GUITexture>();
		player.AddComponent<SphereCollider>().radius = 1;

		GameObject bullet = new GameObject("bullet");
		bullet.AddComponent<player_bullet_mover>();
		bullet.AddComponent<SphereCollider>().radius = 0.5f;
		bullet.SetActive(false);
		weapon = new GameObject("weapon");
		weapon.tag = "weapon_controller";
		weapon.transform.position = new Vector3(0, 1, 0);
		weapon.AddComponent<WeaponController>().bullet = bullet;
		weapon.AddComponent<play_animation>().start_angle = new Vector3(0, 60, 0);

		humvee = new GameObject("humvee");
		humvee.tag = "Enemy";
		humvee.transform.position = new Vector3(0, 0, 40);
		humvee.AddComponent<NavMeshAgent>();
		humvee.AddComponent<SphereCollider>().radius = 2;
		humvee.AddComponent<enemy_weapon>();
		humvee_controller car = humvee.AddComponent<humvee_controller>();
		car.weapon = humvee; // its weapon's script sits on it, so that it goes with the wreck
		car.destroyed_car = new GameObject("humvee wreck");
		car.destroyed_car.SetActive(false);
		car.air_strike_explosion = explosion = new GameObject("explosion");
		explosion.AddComponent<destroy_after>();
		explosion.SetActive(false);

		soldier = new GameObject("soldier");
		soldier.transform.position = new Vector3(5, 0, 130);
		soldier.AddComponent<Animator>();
		soldier.AddComponent<train_movetowords>();

		pickup = new GameObject("pickup");
		pickup.AddComponent<rotate>();
		turret = new GameObject("turret");
		turret.transform.position = new Vector3(10, 0, 10);
		turret.AddComponent<look_at_player>();

		music = new GameObject("music");
		ingame_music tunes = music.AddComponent<ingame_music>();
		tunes.clip1 = new AudioClip { name = "clip1" };
		tunes.clip2 = new AudioClip { name = "clip2" };
		tunes.audio.clip = tunes.clip1;

		shop = new GameObject("purchase_succeeded");
		shop.AddComponent<purchase_succeeded>();
		shop.AddComponent<GoogleMobileAdsImplement>();
		shop.SendMessage("OnLevelWasLoaded", 1);
	}
}
