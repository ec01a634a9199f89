/*
 * In play mode (Mode 0), and while no draw animation runs, each ended touch clones the bullet at
 * the weapon's pose. It aims the bullet at the point range units ahead, for example 100 units
 * along forward.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

	[HideInInspector]
	public bool play_anim;
	public GameObject bullet;
	public float range = 100;

	InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}

	void Update () {
		if(gui_script.Mode != 0 || play_anim) {
			return;
		}

		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Ended) {
				GameObject temp = (GameObject) Instantiate(bullet, transform.position, transform.rotation);
				player_bullet_mover mover = temp.GetComponent<player_bullet_mover>();
				mover.target = transform.position + transform.forward * range;
			}
		}
	}
}
