using UnityEngine;

public class dest_positions : MonoBehaviour {

	/// <summary>
	/// Destination transforms are set in the Inspector.
	/// </summary>
	public Transform[] dest_pos;

	private Vector3 target_point;

	// Use this for initialization
	void Start () {
	}
}
