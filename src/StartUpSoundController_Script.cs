/*
 * A single audio object that lives for the whole game. On start it zeroes four level check prefs,
 * adds two AudioSources (looping background music and button effects), restores saved volumes from
 * PlayerPrefs, marks itself to survive scene loads, and loads the main menu two seconds later.
 * Other scripts then switch the music clip, step the volumes, or set them from the static values
 * of settingSoundVolumeController_Script. Each volume change is written back to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class StartUpSoundController_Script : MonoBehaviour {
	public void Start ()
	{
		PlayerPrefs.SetInt("level1check",0);
		PlayerPrefs.SetInt("level2check",0);
		PlayerPrefs.SetInt("level3check",0);
		PlayerPrefs.SetInt("level4check",0);
		bgMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		bgMusic.loop = true;
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.volume = 0.025f;
		bgMusic.Play();
		buttonSound = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		buttonSound.clip = buttonSound_Clip;
		buttonSound.volume = 0.5f;
		DontDestroyOnLoad(gameObject);
		// A saved volume replaces the 0.025 set above, and it takes effect on music that is
		// already playing.
		if(PlayerPrefs.HasKey("soundVolume")) {
			bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
		}	else {
			bgMusic.volume = 0.025f;
		}
		if(PlayerPrefs.HasKey("FXVolume")) {
			buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
		}	else {
			buttonSound.volume = 0.5f;
		}
		// Invoke finds the method by its string name, so renaming loadMainMenu stops the delayed
		// scene load.
		Invoke("loadMainMenu",2);
	}
	public void loadMainMenu ()
	{
		Application.LoadLevel("mainMenuScene");
	}
	public void setGamePlayBGMusic ()
	{
		bgMusic.Stop();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play();
	}
	public void setMenuBGMusic ()
	{
		bgMusic.Stop();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play();
	}
	public void soundVolumeInc ()
	{
		// The check runs before the add, so from 0.025 the volume climbs in 0.025 steps until it
		// reaches about 0.25.
		if(bgMusic.volume < 0.25f)
		{
			bgMusic.volume += 0.025f;
			PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
		}
	}
	public void soundVolumeDec ()
	{
		if(bgMusic.volume > 0)
		{
			bgMusic.volume -= 0.025f;
			PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
		}
	}
	public void FXVolumeInc ()
	{
		if(buttonSound.volume < 0.5f)
		{
			buttonSound.volume += 0.05f;
			PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
		}
	}
	public void FXVolumeDec ()
	{
		if(buttonSound.volume > 0)
		{
			buttonSound.volume -= 0.05f;
			PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
		}
	}
	public void playButtonSound ()
	{
		buttonSound.PlayOneShot(buttonSound_Clip);
	}
	public void soundVolume (float val)
	{
		// The val argument is not used. The volume comes from the static soundVal, which the
		// settings script sets before its SendMessage.
		bgMusic.volume = settingSoundVolumeController_Script.soundVal;
		PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
		Debug.Log(settingSoundVolumeController_Script.soundVal);
	}
	public void FXVolume (float val)
	{
		Debug.Log(settingSoundVolumeController_Script.fxVal);
		buttonSound.volume = settingSoundVolumeController_Script.fxVal;
		PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
	}
	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioSource bgMusic;
	[System.NonSerialized]
	public static AudioSource buttonSound;
}
