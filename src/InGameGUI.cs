/*
 * Holds what the in-game GUI shows. Health is 100 minus the total damage passed in, and coins are
 * read from PlayerPrefs. Mode 0 draws both counters, and game_is_ended sets Mode to 1, which draws
 * the result.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {

	// -1 briefing, 0 in play, 1 game ended
	public int Mode;
	int health = 100;
	int coins;
	bool is_won;

	void Start () {
		coins_increased();
	}

	public void health_changes(int overall_damage) {
		health = 100 - overall_damage;
	}

	public void coins_increased() {
		coins = PlayerPrefs.GetInt("total_coins");
	}

	public void game_is_ended(bool won) {
		is_won = won;
		Mode = 1;
	}

	void OnGUI () {
		if(Mode == 0) {
			GUI.Label(new Rect(20, 20, 300, 40), "health: " + health);
			GUI.Label(new Rect(20, 60, 300, 40), "coins: " + coins);
		}
		else if(Mode == 1) {
			GUI.Label(new Rect(490, 380, 300, 40), is_won ? "game won" : "game lost");
		}
	}
}
