/*
 * Turns the flag object on once flag_active is set.
 */
using UnityEngine;

public class enemy_spawner : MonoBehaviour {

	public bool flag_active;
	public GameObject flag;

	void Update () {
		if(flag_active && !flag.activeSelf) {
			flag.SetActive(true);
		}
	}
}
