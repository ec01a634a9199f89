/*
 * Drives an enemy vehicle toward the point where the player stood when the vehicle started. It
 * stops at a random distance, tells its weapon to fire, and handles its destruction. Start picks
 * the stopping distance and sets the NavMesh destination, and Update checks the distance every
 * fifth frame. explode destroys the vehicle at once, while damage does so only after health drops
 * below zero. Either path increments GameManager.humvee_destroyed once and leaves destroyed_car in
 * its place when that is set.
 */
using UnityEngine;

public class humvee_controller : MonoBehaviour {

	NavMeshAgent agent;
	int total_health = 100;	
	
	int max_start_pos;
	int max_end_pos;
	
	bool is_moving;
	Vector3 target_point;

	int counter;
	int my_pos_id = -1;
	float stopping_distance;
	bool is_destroyed;

	public GameObject weapon;
	public GameObject destroyed_car;
	public GameObject air_strike_explosion;


	// Use this for initialization
	void Start () {
		is_destroyed = false;
		is_moving = true;
	
		// Both arguments are ints, so the integer overload returns a whole number from 5 to 14.
		stopping_distance = Random.Range(5,15);

		agent = GetComponent<NavMeshAgent>();
		// The player's position is read only once, so the vehicle does not follow the player's
		// later movement.
		target_point = GameObject.FindGameObjectWithTag("Player").transform.position;
		agent.SetDestination(target_point);
	}
	

	void Update () {

	
		if(is_moving) {
			counter ++;
		
			// update only every 5 frame
			if(counter >= 5) {
				counter = 0;

				float distance = Vector3.Distance(this.transform.position, target_point);
				if(distance <= stopping_distance ) { // if it reaches the target point
					agent.Stop();
					is_moving = false;
				
					if(weapon != null) {
						weapon.SendMessage("start_firing");
					}
				}
			}
		}
	}
	
	
	// destroys the car
	public void explode() {
		if(!is_destroyed){
			is_destroyed = true;
			GameManager.humvee_destroyed ++;
			
			if(destroyed_car != null) {
				GameObject temp = (GameObject) Instantiate(destroyed_car, transform.position, Quaternion.identity );
				temp.transform.localEulerAngles = transform.localEulerAngles;
				Destroy(gameObject);
			}
			else{
				Destroy(gameObject);
			}
		}
	}
	
	// damage humvee
	public void damage(int damage_amount) {
		if(is_destroyed) {
			return;
		}
			
		total_health -= damage_amount;
			
		// The test is strictly below zero. From 100 health, four hits of 25 leave exactly 0 and
		// the vehicle intact, and a fifth hit destroys it.
		if(total_health < 0 && !is_destroyed) {
				
			is_destroyed = true;
			GameManager.humvee_destroyed ++;
			
			if(destroyed_car != null) {			
				GameObject temp = (GameObject) Instantiate(destroyed_car, transform.position, Quaternion.identity );
				temp.transform.localEulerAngles = transform.localEulerAngles;
				
				if(air_strike_explosion != null){
					Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
				}	
			Destroy(gameObject);
			}
			else{
			
				if(air_strike_explosion != null){
					Instantiate(air_strike_explosion, transform.position, Quaternion.identity);
				}	
				Destroy(gameObject);
			}
		}
	}

	public void set_spawn_id(int id){
		my_pos_id = id;
	}
}
