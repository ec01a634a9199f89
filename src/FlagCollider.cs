using UnityEngine;

public class FlagCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Reaching the flag as the Player ends the level through the in-game GUI object.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			GameObject.FindGameObjectWithTag("ingamegui").SendMessage("call_game_end");
				
		}
	}
}
