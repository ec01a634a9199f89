using UnityEngine;

public class array_start_pos : MonoBehaviour {

	/// <summary>
	/// Filled in the Inspector; this class only holds the references.
	/// </summary>
	public Transform[] array_enemy_pos;
	public int[] level_elements;

	// Use this for initialization
	void Start () {

	}
}
