/*
 * A settings screen with two UI sliders, one for music and one for effects. Slider positions are
 * saved as ints in PlayerPrefs. Each Inc method turns a position into a volume (divided by 1200
 * for music, 600 for effects), stores it in a static field, and sends a message to the persistent
 * sound controller, which reads that static field. The Dec methods only save prefs and leave the
 * live audio unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour {
	private float originalWidth = 1024;
	private float originalHeight = 768;
	private Vector3 scale;
	public void Start ()
	{
		if(PlayerPrefs.HasKey("progressBarWidth_Sound")) {
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		}	else {
			progressBarWidth_Sound = 30;
		}
		if(PlayerPrefs.HasKey("progressBarWidth_FX")) {
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		}	else {
			progressBarWidth_FX = 300;
		}
		// This is null when no controller exists, and every later SendMessage call would then
		// throw.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		sB.value = PlayerPrefs.GetInt("progressBarWidth_Sound", 30);
	mB.value = PlayerPrefs.GetInt("progressBarWidth_FX", 300);
	}
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	/// <summary>
	/// Re-reads saved slider positions after each scene load, defaulting to 30 and 300, the places of
	/// the default volumes 0.025 and 0.5.
	/// </summary>
	public void OnLevelWasLoaded()
	{
		sB.value = PlayerPrefs.GetInt("progressBarWidth_Sound", 30);
		mB.value = PlayerPrefs.GetInt("progressBarWidth_FX", 300);

	}
	public void  OnGUI ()
	{
	}
	public int progressBarWidth_Sound = 300;
	public int progressBarWidth_FX = 300;
	public void soundProgressInc ()
	{

			// The cast truncates, so a slider value of 45.7 is saved as 45 and gives volume
			// 45/1200 = 0.0375.
			progressBarWidth_Sound = (int)sB.value;
		PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
		soundVal = progressBarWidth_Sound;
		// soundVal is a float, so this is float division: the default 30 gives 0.025, matching the
		// controller's default.
		soundVal /= 1200;
		// soundVal must be assigned first, because the receiving soundVolume method reads the
		// static rather than this argument.
		startUpSoundController.SendMessage("soundVolume",soundVal);
		PlayerPrefs.Save();
	}
	public Slider sB;
	public void soundProgressDec ()
	{
		progressBarWidth_Sound = (int)sB.value;
		PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
		// Only the prefs change here; the music that is playing keeps its volume.
		PlayerPrefs.SetFloat("soundVolume",(progressBarWidth_Sound/1200f));
		PlayerPrefs.Save();
	}
	public Slider mB;
	public void FXProgressInc ()
	{

			progressBarWidth_FX = (int)mB.value;
		PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
		fxVal = progressBarWidth_FX;
		// The default 300 gives 300/600 = 0.5, the controller's default effects volume.
		fxVal /= 600;
		startUpSoundController.SendMessage("FXVolume",fxVal);
		PlayerPrefs.Save();
	}
	public void FXProgressDec ()
	{
		progressBarWidth_FX = (int)mB.value;
		PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
		PlayerPrefs.SetFloat("FXVolume",(progressBarWidth_FX/600f));
		PlayerPrefs.Save();
	}
	[System.NonSerialized]
	public static float fxVal;
	[System.NonSerialized]
	public static float soundVal;
	public void BackB ()
	{
		// The sound plays on the persistent object, so it keeps playing after the scene changes.
		startUpSoundController.SendMessage("playButtonSound");
		Application.LoadLevel("mainMenuScene");
	}
	public void Restore ()
	{
	}
}
