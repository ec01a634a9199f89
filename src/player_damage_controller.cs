/*
 * Keeps the player's accumulated damage, reports it to the in-game GUI and signals death when it
 * reaches 100. Start may make the damage negative by using up one selected armour item stored in
 * PlayerPrefs, and sets a recovery delay based on the level. make_damage accepts a hit only
 * outside the cool-down, which the healed coroutine ends. During the cool-down a GUITexture
 * flashes, and Update fades it out.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour {

	float overall_damage;
	bool can_damage;
	public GameObject gui_obj;
	
	public GUITexture damage_shower_texture;

	float r,g,b;
	bool is_player_dead;
	int level_no;
	
	float healed_time;
	
	// Use this for initialization
	void Start () {
		
		int armour_selected = PlayerPrefs.GetInt("armour_selected");
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so only an explicit -1 means no armour.
		// The selection is set back to -1 below, so each choice lasts one game.
		if(armour_selected != -1) {
			// Armour works as negative starting damage. For example, armour 2 starts at -140, so
			// it takes 240 damage to reach 100.
			overall_damage = -(100 + armour_selected*20);
			
			int temp_count = PlayerPrefs.GetInt("shield_"+armour_selected);
			temp_count --;
			
			if(temp_count >= 0) {
				PlayerPrefs.SetInt("shield_"+armour_selected,temp_count);
			}
			else {
				PlayerPrefs.SetInt("shield_"+armour_selected,0);
			}
			
			PlayerPrefs.SetInt("armour_selected",-1);
			
		}
		else {
			overall_damage = 0;	
		}	
	
		
		can_damage = true;
		
		if(damage_shower_texture != null) {
			damage_shower_texture.enabled = false;
			r = damage_shower_texture.color.r;
			g = damage_shower_texture.color.g;
			b = damage_shower_texture.color.b;
		}
		
		if(GameObject.FindGameObjectWithTag("ingamegui") != null) {
			gui_obj = GameObject.FindGameObjectWithTag("ingamegui");
		}
		
		level_no = GameManager.level_no;
		
		// Level 4 gives 1.0 s. Level 10 and above reach the 0.7 s floor.
		healed_time = 1.2f - (level_no * 0.05f);
		healed_time = Mathf.Clamp(healed_time, 0.7f, 1.2f);
		
		show_damage();
	}
	
	// Update is called once per frame
	void Update () {
		if(!can_damage && damage_shower_texture != null && !is_player_dead) {			
			damage_shower_texture.color = new Vector4(r,g,b, Mathf.Lerp(damage_shower_texture.color.a ,0,0.05f ));
		}
	}
	
	
	
	public void make_damage(float current_damage) {
	
		// A hit of 12 or more cancels the cool-down, so it lands even right after another hit
		// unless the player is already dead.
		if(current_damage >= 12) {
			StopCoroutine("healed");
			can_damage = true;
			
			if(damage_shower_texture != null) {
				damage_shower_texture.enabled = false;
				damage_shower_texture.color = new Vector4(r,g,b, 1);
			}	
			
		}
		
		if(can_damage && !is_player_dead) {
			can_damage = false;

			overall_damage += current_damage;
			
			if(overall_damage >= 100) {
				
				is_player_dead = true;
				if(GameObject.FindGameObjectWithTag("ingamegui") != null) {
				  GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
				}
			
			}
			
			
			if(damage_shower_texture != null) {
				damage_shower_texture.enabled = true;
			}
	
			show_damage();
			StartCoroutine("healed");
		}
		
	}
	
	public IEnumerator healed() {
		yield return new WaitForSeconds(healed_time);
		can_damage = true;

		
		if(damage_shower_texture != null) {
			damage_shower_texture.enabled = false;
			damage_shower_texture.color = new Vector4(r,g,b, 1);
		}
		
	}
	
	public void show_damage() {
	
		if(gui_obj != null) {
			print("overall_damage_player: "+overall_damage);
			gui_obj.SendMessage("health_changes", (int) overall_damage);
		}
	}
	
	public void use_medic_kit() {
		overall_damage = 0;
		show_damage();
	}
}
