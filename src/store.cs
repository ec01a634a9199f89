using UnityEngine;

public class store : MonoBehaviour {

	// coins that each of the four coin packs gives
	public static int[] deals_prices = { 1000, 2500, 6000, 15000 };
	int total_coins;

	void Start () {
		coins_increased();
	}

	public void coins_increased() {
		total_coins = PlayerPrefs.GetInt("total_coins");
	}

	void OnGUI () {
		GUI.Label(new Rect(20, 20, 300, 40), "coins: " + total_coins);
	}
}
