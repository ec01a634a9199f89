using UnityEngine;

public class player_bullet_mover : MonoBehaviour {

	[HideInInspector]
	public Vector3 target;

	// Use this for initialization
	void Start () {
		// Caps lifetime at 2 seconds in case nothing is hit; moves at 200 units per second.
		Destroy(gameObject, 2);
	}

	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, target, 200*Time.deltaTime);
	}	
	
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Enemy")){
			other.SendMessage("damage",4);
			Destroy(gameObject);
		}
	
	
	
	}
}
