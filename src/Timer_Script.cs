using UnityEngine;
using System.Collections;

[System.Serializable]
public class Timer_Script : MonoBehaviour {
	[System.NonSerialized]
	public static float timer;
	
	[System.NonSerialized]
	public static float player_Timer;
	
	[System.NonSerialized]
	public static float enemy1_Timer;
	
	[System.NonSerialized]
	public static float enemy2_Timer;
	
	[System.NonSerialized]
	public static float enemy3_Timer;
	
	[System.NonSerialized]
	public static float enemy4_Timer;
	
	[System.NonSerialized]
	public static float enemy5_Timer;
	
	[System.NonSerialized]
	public static Hashtable tempHash;
	
	[System.NonSerialized]
	public static float[] timePositionArray;
	
	/// <summary>
	/// The clocks are static and outlive the scene, so each race begins from time 0.
	/// </summary>
	public virtual void Start () {
		timer = 0f;
		player_Timer = 0f;
		enemy1_Timer = 0f;
		enemy2_Timer = 0f;
		enemy3_Timer = 0f;
		enemy4_Timer = 0f;
		enemy5_Timer = 0f;
	}
	
	public virtual void Update () {
		timer += Time.deltaTime;
	}
	
	/// <summary>
	/// Each car still racing (its timer still 0) is placed behind the player: 10 s for each lap it
	/// lacks, plus its car number in hundredths so that no two cars share a time, which keys tempHash.
	/// </summary>
	public static void assignTimersToEachCar () {
		if ((enemy1_Timer == 0)) {
			enemy1_Timer = ((player_Timer + ((3 - carsController_Script.enemy1_lapCount) * 10f)) + 0.01f);
		}
		if ((enemy2_Timer == 0)) {
			enemy2_Timer = ((player_Timer + ((3 - carsController_Script.enemy2_lapCount) * 10f)) + 0.02f);
		}
		if ((enemy3_Timer == 0)) {
			enemy3_Timer = ((player_Timer + ((3 - carsController_Script.enemy3_lapCount) * 10f)) + 0.03f);
		}
		if ((enemy4_Timer == 0)) {
			enemy4_Timer = ((player_Timer + ((3 - carsController_Script.enemy4_lapCount) * 10f)) + 0.04f);
		}
		if ((enemy5_Timer == 0)) {
			enemy5_Timer = ((player_Timer + ((3 - carsController_Script.enemy5_lapCount) * 10f)) + 0.05f);
		}
		tempHash = new Hashtable();
		tempHash[player_Timer] = "Player";
		tempHash[enemy1_Timer] = "Enemy 1";
		tempHash[enemy2_Timer] = "Enemy 2";
		tempHash[enemy3_Timer] = "Enemy 3";
		tempHash[enemy4_Timer] = "Enemy 4";
		tempHash[enemy5_Timer] = "Enemy 5";
	}
	
	/// <summary>
	/// Sorts the six times in ascending order and saves the player's place, 1 to 6.
	/// </summary>
	public static void setPositionsAccordingToTime () {
		timePositionArray = new float[] { player_Timer, enemy1_Timer, enemy2_Timer, enemy3_Timer, enemy4_Timer, enemy5_Timer };
		System.Array.Sort(timePositionArray);
		PlayerPrefs.SetInt("PlayerPosition", (System.Array.IndexOf(timePositionArray, player_Timer) + 1));
	}
	
	/// <summary>
	/// Minutes, seconds and hundredths, two digits each: 83.456 gives "01:23:45".
	/// </summary>
	public static string setTimeFormatforDisplay (float seconds) {
		return string.Format("{0:00}:{1:00}:{2:00}", (int)(seconds / 60), (int)(seconds % 60), (int)((seconds * 100) % 100));
	}
}
