/*
 * Plays the attached AudioSource at start. change_music switches to clip1 for 1 and to clip2 for
 * any other value, then restarts playback.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ingame_music : MonoBehaviour {
	
	public AudioClip clip1;
	public AudioClip clip2;
	
	void Start () {
		audio.Play();
	}
	
	
	public void change_music(int i) {
		audio.Stop();
		
		if(i == 1) {
			audio.clip = clip1;
		}
		else {
			audio.clip = clip2;
		}
		
		audio.Play();
		
	}
	
}
