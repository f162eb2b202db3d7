/*
 * Runs races through the example host by making cars cross the finish line trigger, and checks the
 * saved results, the unlock keys, the ranking on the game over scene and restarts. A car finishes
 * after three crossings, so each enemy ahead of the player crosses three times before the player
 * does.
 */
using System.Linq;
using Xunit;

public class RaceTests {
	/// <summary>A race in which the given enemies finish first, then the player after some seconds.</summary>
	static string[] Race (string scene, int enemiesAhead, string seconds) {
		var enemies = Enumerable.Range(1, enemiesAhead).SelectMany(n => Enumerable.Repeat("enter finishLine enemyCar" + n, 3));
		// The list has 3 × enemiesAhead + 9 commands, ending with prefs and then show; after the
		// wait that Run puts first, prefs sits at index 3 × enemiesAhead + 8.
		return new[] { "load " + scene, "wait 0.1" }.Concat(enemies).Concat(new[] { "wait " + seconds }).Concat(Enumerable.Repeat("enter finishLine playerCar", 3)).Append("wait 0.1").Append("prefs").Append("show").ToArray();
	}

	/// <summary>
	/// 'wait 2.1' first lets the startup scene open the main menu before the first race.
	/// </summary>
	static string[] Run (params string[][] races) {
		return Host.Run(races.SelectMany(r => r).Prepend("wait 2.1").ToArray());
	}

	[Fact]
	public void ThirdCrossingSavesTheLevelResultsAndOpensTheRanking () {
		var o = Host.Run("wait 2.1", "load level1Scene", "wait 0.1", "enter finishLine enemyCar2", "enter finishLine enemyCar2", "enter finishLine enemyCar2", "enter finishLine enemyCar1",
			"wait 10", "enter finishLine playerCar", "prefs", "enter finishLine playerCar", "enter finishLine playerCar", "prefs", "show",
			"load level1Scene", "wait 1", "enter finishLine playerCar", "enter finishLine playerCar", "show", "enter finishLine playerCar", "prefs");
		// One crossing saves nothing; after the third, the player is second, since only enemy 2
		// has crossed three times and enemy 1, still racing, is placed behind the player by
		// assignTimersToEachCar.
		Assert.DoesNotContain("level1score", o[9]);
		Assert.Contains("LevelNumer = 1\nPlayerPosition = 2\n", o[12]);
		Assert.Contains("level1check = 1\nlevel1score = 10.2", o[12]);
		Assert.Contains("unlock2car = 1\nunlock6car = 1\n", o[12]);
		Assert.StartsWith("scene gameOverScene 8\n", o[13]);
		// A race run again counts from lap 0 and time 0.
		Assert.StartsWith("scene level1Scene 10\n", o[18]);
		Assert.Contains("level1score = 1.0", o[20]);
	}

	[Fact]
	public void CarsUnlockOnlyWithinTheirLevelTimes () {
		var o = Run(Race("level2Scene", 0, "61"), Race("level3Scene", 0, "121"), Race("level4Scene", 0, "140"));
		// Level 2 in 61 s unlocks car 3, and car 6 not, since no level was scored at 60 s or less.
		Assert.Contains("unlock3car = 1\n", o[8]);
		Assert.DoesNotContain("unlock6car", o[8]);
		// Level 3 in 121 s does not unlock car 4, while level 4 in 140 s unlocks car 5.
		Assert.DoesNotContain("unlock4car", o[17]);
		Assert.Contains("unlock5car = 1\n", o[26]);
	}

	[Fact]
	public void ResultsRankTheCarsAndRestartShowsTheUnlockNoticeOnce () {
		// On a screen twice the reference size, the notice still starts at the middle.
		var o = Run(new[] { "screen 2048 1536" }, Race("level1Scene", 2, "5"), new[] { "send RestartB", "show" }, Race("level1Scene", 0, "5"), new[] { "send MainMenuB", "show" });
		Assert.Contains("label Level 2 Unlocked at 1024,1340\n", o[16]);
		Assert.Contains("name1 text Enemy 1\nname2 text Enemy 2\nname3 text Player\nname4 text Enemy 3\nname5 text Enemy 4\nname6 text Enemy 5\n", o[16]);
		// Enemies 3 to 5 never crossed, so each is put at the player's 5.25 s plus 30 s and its
		// own hundredths: 35.28, 35.29 and 35.30.
		Assert.Contains("time1 text 00:00:13\ntime2 text 00:00:19\ntime3 text 00:05:25\ntime4 text 00:35:28\ntime5 text 00:35:29\ntime6 text 00:35:30\n", o[16]);
		Assert.Equal("play buttonClick at 0.5\n", o[17]);
		// RestartB plays the click and loads the loading scene, whose load destroys the results
		// scene's objects.
		Assert.StartsWith("scene loadingScene 4\n", o[18]);
		Assert.DoesNotContain("restartObject", o[18]);
		Assert.DoesNotContain("label", o[27]);
		Assert.StartsWith("scene startUpScene 0\n", o[29]);
	}

	[Theory]
	[InlineData("level1Scene", 3, "Level2Unlocked", false)]
	[InlineData("level1Scene", 2, "Level2Unlocked", true)]
	[InlineData("level2Scene", 2, "Level3Unlocked", false)]
	[InlineData("level2Scene", 1, "Level3Unlocked", true)]
	[InlineData("level3Scene", 1, "Level4Unlocked", false)]
	[InlineData("level3Scene", 0, "Level4Unlocked", true)]
	public void LevelsUnlockByPlace (string scene, int enemiesAhead, string key, bool unlocked) {
		var o = Run(Race(scene, enemiesAhead, "1"));
		// With two enemies ahead, 3 × 2 + 8 gives index 14, the prefs entry of the race.
		Assert.Equal(unlocked, o[3 * enemiesAhead + 8].Contains(key + " = 1\n"));
	}
}
