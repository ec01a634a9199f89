using UnityEngine;

public class LevelManager : MonoBehaviour {

	
	/// <summary>
	/// Both are indexed by GameManager.level_no, so each needs an entry per level.
	/// </summary>
	public int[] number_of_enemies; 
	public int[] number_of_helis;   

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
