/*
 * Tracks kills for the current level and reports its outcome. Awake reads the level's soldier and
 * helicopter quotas from LevelManager. Once the static kill counters meet both quotas, Update
 * activates the spawner's flag and records a win. call_game_end sends game_is_ended with that
 * result to this object. player_dead clears the win first, so a death reports a loss.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;
	int max_soldier;
	int max_heli;
	
	public static int humvee_destroyed;
	public static int heli_destroyed;
	public static int soldier_killed;	

	public static bool waves_completed;

	bool game_end_called;
	bool is_game_end;
	public bool is_game_status;
	
	LevelManager level_manager;
	enemy_spawner spawn_manager;
	
	void Awake () {
		spawn_manager = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
		level_manager = GameObject.FindGameObjectWithTag("level_manager").GetComponent<LevelManager>();
		
		max_heli = level_manager.number_of_helis[level_no];
		max_soldier = level_manager.number_of_enemies[level_no];
	}
	
	
	void Start(){
		heli_destroyed = 0;
		soldier_killed = 0;
		is_game_end = false;

	}
	
	void Update(){
		if(is_game_end) {
			return;
		}
		
		if(soldier_killed >= max_soldier && heli_destroyed >= max_heli) {
			spawn_manager.flag_active = true;
			is_game_end = true;
			is_game_status = true;
		}
	}
	
	public void call_game_end(){
		// Only the first call reports, so a later death or flag touch cannot change the result
		// already sent.
		if(!game_end_called) {
			game_end_called = true;
			gameObject.SendMessage("game_is_ended", is_game_status);
			
		}
	}
	
	public void player_dead(){
		is_game_status = false;
		call_game_end();
	}

	

}
