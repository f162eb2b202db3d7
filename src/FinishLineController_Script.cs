/*
 * Counts laps as cars cross the finish trigger, telling them apart by tag, and freezes each car's
 * race time from Timer_Script when its lap count reaches 3. On the player's third crossing it also
 * writes that level's results and any car unlocks to PlayerPrefs, then calls gameOver. gameOver
 * has Timer_Script assign timers and rank the cars before it loads the game over scene. Lap counts
 * and timers are static fields of carsController_Script and Timer_Script, so they are shared with
 * those classes rather than owned here.
 */
using UnityEngine;

[System.Serializable]
public class FinishLineController_Script : MonoBehaviour {
	public StartUpSoundController_Script startUpSoundController;
	
	public float temp;
	
	public FinishLineController_Script () {
		
	}
	
	public virtual void Start () {
		print(Application.loadedLevel);
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	public virtual void Update () {
		// Checked every frame; the listener is paused whenever the "audio1" preference reads
		// "off", and nothing in this class unpauses it.
		if (PlayerPrefs.GetString("audio1") == "off") {
			AudioListener.pause = true;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if (other.CompareTag("playerCar")) {
			carsController_Script.player_lapCount++;
			// The time is captured only at the exact third crossing; a fourth crossing raises the
			// count to 4 and leaves player_Timer unchanged.
			if ((carsController_Script.player_lapCount == 3)) {
				Timer_Script.player_Timer = Timer_Script.timer;
			}
			// Results are keyed by scene build index: 10 writes level1 keys, 5 writes level2, 6
			// writes level3 and 7 writes level4. This runs at the player's third crossing only, so
			// the saved score is the race time.
			if ((Application.loadedLevel == 10) && (carsController_Script.player_lapCount == 3)) {
				PlayerPrefs.SetInt("level1check", 1);
				PlayerPrefs.SetInt("LevelNumer", 1);
				// Chained assignment: temp and player_Timer both take the current timer value.
				temp = (Timer_Script.player_Timer = Timer_Script.timer);
				print(temp);
				PlayerPrefs.SetFloat("level1score", temp);
				print((("level1score" + PlayerPrefs.GetFloat("level1score"))));
				// The value just written is read back, so this compares the fresh time. A level 1
				// time of 120 or less unlocks car 2; levels 2 and 3 use the same 120 limit for
				// cars 3 and 4, while level 4 allows 150 for car 5.
				if ((PlayerPrefs.GetFloat("level1score") <= 120)) {
					PlayerPrefs.SetInt("unlock2car", 1);
					print("unlockedcar1");
				}
			}
			if ((Application.loadedLevel == 5) && (carsController_Script.player_lapCount == 3)) {
				PlayerPrefs.SetInt("level2check", 1);
				PlayerPrefs.SetInt("LevelNumer", 2);
				temp = (Timer_Script.player_Timer = Timer_Script.timer);
				print(temp);
				PlayerPrefs.SetFloat("level2score", temp);
				print((("level2score" + PlayerPrefs.GetFloat("level2score"))));
				if ((PlayerPrefs.GetFloat("level2score") <= 120)) {
					PlayerPrefs.SetInt("unlock3car", 1);
					print("unlockedcar2");
				}
			}
			if ((Application.loadedLevel == 6) && (carsController_Script.player_lapCount == 3)) {
				PlayerPrefs.SetInt("level3check", 1);
				PlayerPrefs.SetInt("LevelNumer", 3);
				temp = (Timer_Script.player_Timer = Timer_Script.timer);
				print(temp);
				PlayerPrefs.SetFloat("level3score", temp);
				print((("level3score" + PlayerPrefs.GetFloat("level3score"))));
				if ((PlayerPrefs.GetFloat("level3score") <= 120)) {
					PlayerPrefs.SetInt("unlock4car", 1);
					print("unlockedcar3");
				}
			}
			if ((Application.loadedLevel == 7) && (carsController_Script.player_lapCount == 3)) {
				PlayerPrefs.SetInt("level4check", 1);
				PlayerPrefs.SetInt("LevelNumer", 4);
				temp = (Timer_Script.player_Timer = Timer_Script.timer);
				print(temp);
				PlayerPrefs.SetFloat("level4score", temp);
				print((("level4score" + PlayerPrefs.GetFloat("level4score"))));
				if ((PlayerPrefs.GetFloat("level4score") <= 150)) {
					PlayerPrefs.SetInt("unlock5car", 1);
					print("unlockedcar4");
				}
			}
			// Any one level scored at 60 or less unlocks car 6. A level never scored reads as
			// float.MaxValue, so it does not pass.
			if ((carsController_Script.player_lapCount == 3) && ((((PlayerPrefs.GetFloat("level1score", float.MaxValue) <= 60) || (PlayerPrefs.GetFloat("level2score", float.MaxValue) <= 60)) || (PlayerPrefs.GetFloat("level3score", float.MaxValue) <= 60)) || (PlayerPrefs.GetFloat("level4score", float.MaxValue) <= 60))) {
				PlayerPrefs.SetInt("unlock6car", 1);
			}
		}
		// Each enemy tag follows the player's pattern: every crossing raises that car's static lap
		// count, and its timer slot is filled only at the third crossing.
		if (other.CompareTag("enemyCar1")) {
			carsController_Script.enemy1_lapCount++;
			if ((carsController_Script.enemy1_lapCount == 3)) {
				Timer_Script.enemy1_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar2")) {
			carsController_Script.enemy2_lapCount++;
			if ((carsController_Script.enemy2_lapCount == 3)) {
				Timer_Script.enemy2_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar3")) {
			carsController_Script.enemy3_lapCount++;
			if ((carsController_Script.enemy3_lapCount == 3)) {
				Timer_Script.enemy3_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar4")) {
			carsController_Script.enemy4_lapCount++;
			if ((carsController_Script.enemy4_lapCount == 3)) {
				Timer_Script.enemy4_Timer = Timer_Script.timer;
			}
		}
		if (other.CompareTag("enemyCar5")) {
			carsController_Script.enemy5_lapCount++;
			if ((carsController_Script.enemy5_lapCount == 3)) {
				Timer_Script.enemy5_Timer = Timer_Script.timer;
			}
		}
		// Checked whatever collider entered, so gameOver runs whenever the player's count stands
		// at exactly 3 when this call ends.
		if ((carsController_Script.player_lapCount == 3)) {
			gameOver();
		}
	}
	
	/// <summary>
	/// Timers are assigned before positions are ranked by time, and the scene loads last so both
	/// are done before the game over scene reads them.
	/// </summary>
	public virtual void gameOver () {
		Timer_Script.assignTimersToEachCar();
		Timer_Script.setPositionsAccordingToTime();
		Application.LoadLevel("gameOverScene");
	}
}
