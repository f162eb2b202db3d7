/*
 * Checks the startup scene's music and button sounds, the volume steps sent as messages, the
 * settings sliders and the credits back button through the example host. Sounds appear as the
 * 'play' lines of the stub AudioSource, and show lists each audio source's clip and volume.
 */
using System.Linq;
using Xunit;

public class SoundTests {
	[Fact]
	public void StartupClearsTheLevelFlagsPlaysTheMenuMusicAndOpensTheMainMenuTwoSecondsLater () {
		var o = Host.Run("wait 1.9", "show", "prefs", "wait 0.2", "show", "send soundVolumeInc", "send FXVolumeDec", "load 0", "wait 0.1", "show");
		// The menu music starts in the first frame of 'wait 1.9', when the startup scripts' Start
		// runs.
		Assert.Contains("play menuMusic at 0.025", o[0]);
		Assert.Contains("scene startUpScene 0\nsoundController audio menuMusic 0.025 audio buttonClick 0.5", o[1]);
		Assert.Equal("level1check = 0\nlevel2check = 0\nlevel3check = 0\nlevel4check = 0\n", o[2]);
		// After 2.1 s in all the main menu is open, and the sound controller is still listed, kept
		// across the load.
		Assert.Contains("scene mainMenuScene 1\nsoundController", o[4]);
		// The next start takes the saved volumes.
		Assert.EndsWith("audio menuMusic 0.05 audio buttonClick 0.45\n", o[9]);
	}

	[Fact]
	public void MusicSwitchesTheClipThatPlays () {
		// 'wait 0.1' first lets Start run, and each send reaches every active object.
		var o = Host.Run("wait 0.1", "send setGamePlayBGMusic", "send setMenuBGMusic");
		Assert.Equal("play gamePlayMusic at 0.025\n", o[1]);
		Assert.Equal("play menuMusic at 0.025\n", o[2]);
	}

	[Fact]
	public void VolumeStepsStopAtTheirCapsAndAtZeroAndAreSaved () {
		var steps = new[] { "soundVolumeInc", "soundVolumeDec", "FXVolumeDec", "FXVolumeInc" };
		// Each step adds twelve sends, a show and a prefs, fourteen entries, so its show and prefs
		// fall at 15 and 16, 29 and 30, 43 and 44, and 57 and 58.
		var o = Host.Run(new[] { "wait 0.1", "send soundVolumeInc", "prefs" }.Concat(steps.SelectMany(s => Enumerable.Repeat("send " + s, 12).Append("show").Append("prefs"))).ToArray());
		Assert.Contains("soundVolume = 0.05\n", o[2]);
		// The music stops rising at its cap, written as the float sum prints it.
		Assert.Contains("audio menuMusic 0.25000003 audio", o[15]);
		Assert.Contains("soundVolume = 0.25000003\n", o[16]);
		Assert.Contains("audio menuMusic 0 audio buttonClick 0.5\n", o[29]);
		Assert.Contains("soundVolume = 0\n", o[30]);
		Assert.Contains("audio buttonClick 0\n", o[43]);
		Assert.Contains("FXVolume = 0\n", o[44]);
		Assert.Contains("audio buttonClick 0.5", o[57]);
		Assert.Contains("FXVolume = 0.5", o[58]);
	}

	[Fact]
	public void ButtonSoundPlaysAtTheEffectsVolume () {
		var o = Host.Run("wait 0.1", "send FXVolumeDec", "send playButtonSound");
		// One FXVolumeDec takes the effects volume from 0.5 to 0.45, and the button sound plays at
		// that.
		Assert.Equal("play buttonClick at 0.45\n", o[2]);
	}

	[Fact]
	public void SettingsSlidersSetTheVolumesAndComeBackWhereTheyWereSaved () {
		// 'set' runs no frame, so each send that follows reads the slider value just set.
		var o = Host.Run("wait 2.1", "load settingsScene", "wait 0.1", "show", "set sB 240", "send soundProgressInc", "set mB 150", "send FXProgressInc",
			"set sB 60", "send soundProgressDec", "set mB 30", "send FXProgressDec", "show", "prefs", "send BackB", "show", "load settingsScene", "wait 0.1", "show");
		Assert.Contains("sB slider 30\nmB slider 300\n", o[3]);
		// The Dec variants only save: the live volumes are still those of the Inc variants.
		Assert.Contains("soundController audio menuMusic 0.2 audio buttonClick 0.25\n", o[12]);
		Assert.Contains("FXVolume = 0.05\n", o[13]);
		Assert.Contains("progressBarWidth_FX = 30\nprogressBarWidth_Sound = 60\nsoundVolume = 0.05\n", o[13]);
		// BackB plays the click at the effects volume of 0.25 and then opens the main menu.
		Assert.Equal("play buttonClick at 0.25\n", o[14]);
		Assert.StartsWith("scene mainMenuScene 1\n", o[15]);
		Assert.Contains("sB slider 60\nmB slider 30\n", o[18]);
	}

	[Fact]
	public void CreditsBackButtonOpensTheMainMenuOnAnyScreenSize () {
		// On the default 1024 by 768 screen, clicks at x 99 and 201 miss the back button and one
		// at 150 hits it; at twice that size 150 misses and 300 hits, so the button scales with
		// the screen.
		var o = Host.Run("load creditsScene", "click 99 700", "click 201 700", "show", "click 150 700", "show",
			"load creditsScene", "screen 2048 1536", "click 150 700", "show", "click 300 1400", "show");
		Assert.StartsWith("scene creditsScene 11\n", o[3]);
		Assert.StartsWith("scene mainMenuScene 1\n", o[5]);
		Assert.StartsWith("scene creditsScene 11\n", o[9]);
		Assert.StartsWith("scene mainMenuScene 1\n", o[11]);
	}
}
