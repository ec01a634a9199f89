/*
 * From Start, moves the object 180 units along negative z at speed until it is within 1 unit of
 * the target. Once it stops, Update skips the remaining checks unless the in-game GUI's Mode is 0.
 * The destruction check destroys the object four seconds after the player is more than 40 units
 * further along z, and it triggers only once.
 */
using UnityEngine;

public class train_movetowords : MonoBehaviour {

	public float speed = 10;
	Animator anim;
	GameObject player;
	Vector3 player_pos;
	bool is_running;
	
	private Vector3 target_point;
	bool isDestroy;
	float dist;
	
	InGameGUI gui_script;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		set_target_pos();
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

	}
	

	void Update () {
	
 		if(gui_script.Mode != 0 && !is_running) {
			return;
		}
		if(is_running){
			transform.position = Vector3.MoveTowards(transform.position, target_point, speed*Time.deltaTime);
			
			
			
			dist = Vector3.Distance(target_point, transform.position);
			
			if(dist <= 1) {
				is_running = false;
			}
		}
		
		destroy_enemy();
	}
	
	public void set_target_pos() {
		target_point = new Vector3(transform.position.x, transform.position.y, transform.position.z-180);
		is_running = true;
	}
	
	private void destroy_enemy() {
		if(player.transform.position.z - 40 > transform.position.z) {
			if(!isDestroy) {
				isDestroy = true;
				if(gameObject != null) {
					Destroy(gameObject, 4);
				}
			}
		}
	}
	
	
}
