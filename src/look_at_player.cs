/*
 * Each frame turns the object a tenth of the remaining angle toward the player, so it eases round
 * instead of snapping.
 */
using UnityEngine;

public class look_at_player : MonoBehaviour {

	private Transform player;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update () {
		Quaternion look = Quaternion.LookRotation(player.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, look, 0.1f);
	}
}
