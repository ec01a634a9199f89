using UnityEngine;

public class crosshair : MonoBehaviour {
	
	/// <summary>
	/// Assigned in the Inspector; no code here reads or writes it.
	/// </summary>
	public GUITexture text;

	// Use this for initialization
	void Start () {

	}
}
