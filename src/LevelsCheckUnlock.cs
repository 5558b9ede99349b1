/*
 * Holds a PlayerPrefs key string and a shared array of level unlock values as static fields.
 */
using UnityEngine;

public class LevelsCheckUnlock : MonoBehaviour {
	
	public static string levelsUnlocked = "LevelsUnlocked";
	public static int[] unlocksLevels;

}
