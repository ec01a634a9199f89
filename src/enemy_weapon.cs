/*
 * From start_firing on, sends make_damage with damage to the Player-tagged object at once, then
 * again every fire_rate seconds, 1.5 by default.
 */
using UnityEngine;
using System.Collections;

public class enemy_weapon : MonoBehaviour {

	public float damage = 10;
	public float fire_rate = 1.5f;

	public void start_firing() {
		StartCoroutine("fire");
	}

	IEnumerator fire() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");

		while(true) {
			player.SendMessage("make_damage", damage);
			yield return new WaitForSeconds(fire_rate);
		}
	}
}
