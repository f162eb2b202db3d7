/*
 * Shows the race result screen. Each OnGUI call fills six name and time Text fields from the
 * ranking left in Timer_Script's static arrays and shows "Level N Unlocked" labels. Start first
 * turns the stored level number and player position into unlock flags, then seeds a display flag
 * for each unlock. OnDestroy clears a display flag once its unlock is set, so each message shows
 * on one game over screen only. Restart destroys tagged objects and loads the loading scene, and
 * main menu loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameOverController_Script : MonoBehaviour {
	private float originalWidth;
	
	private float originalHeight;
	
	private Vector3 scale;
	
	public GUISkin skin;
	
	private GameObject[] destroyObjects;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public GUIStyle labelsSyle;
	
	public Text[] names;
	
	public Text[] times;
	
	public GameOverController_Script () {
		originalWidth = 1024f;
		originalHeight = 768f;
	}
	
	public virtual void Start () {
		// Runs before the display flags are seeded, so an unlock earned in this race is already
		// stored when OnGUI first checks it.
		levelUnlockingManagment();
		// Only a missing key is set to 1; once OnDestroy has written 0 the key exists and stays 0.
		if (!(PlayerPrefs.HasKey("displayLevel2UnlockedTag"))) {
			PlayerPrefs.SetInt("displayLevel2UnlockedTag", 1);
		} else {
			Debug.Log("haskey");
		}
		if (!(PlayerPrefs.HasKey("displayLevel3UnlockedTag"))) {
			PlayerPrefs.SetInt("displayLevel3UnlockedTag", 1);
		} else {
			Debug.Log("haskey");
		}
		if (!(PlayerPrefs.HasKey("displayLevel4UnlockedTag"))) {
			PlayerPrefs.SetInt("displayLevel4UnlockedTag", 1);
		} else {
			Debug.Log("haskey");
		}
		destroyObjects = GameObject.FindGameObjectsWithTag("destroyObjectOnRestart");
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	public virtual void OnLevelWasLoaded () {
		
	}
	
	public virtual void Update () {
		if (PlayerPrefs.GetString("audio1") == "off") {
			AudioListener.pause = true;
		}
	}
	
	public virtual void OnGUI () {
		scale.x = (Screen.width / originalWidth);
		scale.y = (Screen.height / originalHeight);
		scale.z = 1f;
		Matrix4x4 tempMatrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		// Needs at least six entries in names and times; the first six values of timePositionArray
		// index tempHash for the name and pick the time to format.
		for (int counter = 0; counter < 6; counter++) {
			names[counter].text = System.Convert.ToString(Timer_Script.tempHash[Timer_Script.timePositionArray[counter]]);
			times[counter].text = Timer_Script.setTimeFormatforDisplay(Timer_Script.timePositionArray[counter]);
		}
		// All three labels share one rect at x = 1024 / 2 = 512, y = 670, so two pending unlocks
		// draw their text in the same place.
		if ((PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level2Unlocked") == 1)) {
			GUI.Label(new Rect((originalWidth / 2f), 670f, 400f, 400f), "Level 2 Unlocked", labelsSyle);
		}
		if ((PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level3Unlocked") == 1)) {
			GUI.Label(new Rect((originalWidth / 2f), 670f, 400f, 400f), "Level 3 Unlocked", labelsSyle);
		}
		if ((PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level4Unlocked") == 1)) {
			GUI.Label(new Rect((originalWidth / 2f), 670f, 400f, 400f), "Level 4 Unlocked", labelsSyle);
		}
		GUI.matrix = tempMatrix;
	}
	
	public virtual void levelUnlockingManagment () {
		// Each level needs a better finish to unlock the next: PlayerPosition under 4 after level
		// 1, under 3 after level 2 and under 2 after level 3. Level number 4 sets no unlock here.
		if ((PlayerPrefs.GetInt("LevelNumer") == 1) && (PlayerPrefs.GetInt("PlayerPosition") < 4)) {
			PlayerPrefs.SetInt("Level2Unlocked", 1);
		}
		if ((PlayerPrefs.GetInt("LevelNumer") == 2) && (PlayerPrefs.GetInt("PlayerPosition") < 3)) {
			PlayerPrefs.SetInt("Level3Unlocked", 1);
		}
		if ((PlayerPrefs.GetInt("LevelNumer") == 3) && (PlayerPrefs.GetInt("PlayerPosition") < 2)) {
			PlayerPrefs.SetInt("Level4Unlocked", 1);
		}
	}
	
	public virtual void OnDestroy () {
		if ((PlayerPrefs.GetInt("displayLevel2UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level2Unlocked") == 1)) {
			PlayerPrefs.SetInt("displayLevel2UnlockedTag", 0);
		}
		if ((PlayerPrefs.GetInt("displayLevel3UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level3Unlocked") == 1)) {
			PlayerPrefs.SetInt("displayLevel3UnlockedTag", 0);
		}
		if ((PlayerPrefs.GetInt("displayLevel4UnlockedTag") == 1) && (PlayerPrefs.GetInt("Level4Unlocked") == 1)) {
			PlayerPrefs.SetInt("displayLevel4UnlockedTag", 0);
		}
	}
	
	public virtual void RestartB () {
		startUpSoundController.SendMessage("playButtonSound");
		// destroyObjects was filled in Start, so only objects tagged at that time are destroyed.
		foreach (GameObject destroyObject in destroyObjects) {
			Destroy(destroyObject);
		}
		Application.LoadLevel("loadingScene");
	}
	
	public virtual void MainMenuB () {
		MainMenuController_Script.isFromGamePlay = false;
		Application.LoadLevel(0);
	}
}
