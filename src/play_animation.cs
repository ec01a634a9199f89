/*
 * Plays an entry motion each time the object is enabled and holds WeaponController.play_anim true
 * until that motion finishes. With an Animation, it cross-fades start_anim and waits for it to
 * stop. Without one, it snaps to start_angle and turns toward target_euler_angle at 100 degrees a
 * second. Once it is within 5, it snaps to the target.
 */
using UnityEngine;

public class play_animation : MonoBehaviour {

	public Animation anim;
	public Vector3 target_euler_angle;
	bool play_anim;
	
	public Vector3 start_angle = Vector3.zero;
	WeaponController weapon_controller;
	
	
	void OnEnable () {
		play_anim = true;
		
		weapon_controller = GameObject.FindGameObjectWithTag("weapon_controller").GetComponent<WeaponController>();
		weapon_controller.play_anim = true;
		
		if(anim != null) {
			anim.CrossFade("start_anim", 0.01f); 
		}
		else {
			transform.localEulerAngles = start_angle;
		}
	}

	void Start () {
		
	}
	
	
	void Update () {
	
		if(play_anim) {
			if(anim == null) {
				float distance = Vector3.Distance(this.transform.localEulerAngles, target_euler_angle);
				
				if(transform.localEulerAngles != target_euler_angle && distance > 5) {
					transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, target_euler_angle, 100*Time.deltaTime);
				}
				else {
					transform.localEulerAngles = target_euler_angle;
					play_anim = false;
					weapon_controller.play_anim = false;
				}
			}
			else {
				// check animation is plying
				if(!anim.IsPlaying("start_anim")) {
					play_anim = false;
					weapon_controller.play_anim = false;					
				}
		
			}
		
		}
	}
}
