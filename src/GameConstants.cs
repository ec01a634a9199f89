/*
 * Holds per-level tables indexed by level number: enemy counts, read through two static methods,
 * and a public airstrike count table. Index 0 is zero in both.
 */
using UnityEngine;

/// <summary>
/// will return number of enemies in each level 
/// </summary>
public class GameConstants : MonoBehaviour {
		
	private static int[] GAME_LEVEL_ENEMIES = { 0, 9, 12, 12, 15, 18, 21, 24, 27, 30, 36, 12, 12, 15, 15, 18, 18, 21, 27, 30, 30, 21, 27, 33, 42, 48, 60, 72, 87, 90, 99 };
	public static int[] GAME_LEVEL_AIRSTRIKE = {0,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  1,  2,  2,  2,  2,  2,  2,  2,  2,  2,  2,  2,  2,  3,  3,  3,  3,  3,  3};
	
	public static int GetGameLevelEnemies(int index) {		
		return GAME_LEVEL_ENEMIES[index];
	}
	
	public static int GetTotalGameLevels() {		
		// Includes the zero entry at index 0, so this returns 31 for the current table.
		return GAME_LEVEL_ENEMIES.Length;
	}
}
