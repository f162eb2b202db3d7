/*
 * Drives the garage scene through the example host with clicks on its Next, Previous, Race and
 * Back buttons, car arrivals at the target and wheel input, and checks which cars are shown, the
 * saved selection and the scene opened. Each test begins with 'wait 2.1' so the startup scene has
 * moved on to the main menu, then loads the garage and waits for its Start.
 */
using System.Linq;
using Xunit;

public class GarageTests {
	/// <summary>
	/// Screen pixels of the garage's buttons on the stub's default 1024 by 768 screen; each click
	/// runs one frame.
	/// </summary>
	const string Next = "click 930 330", Previous = "click 40 330", Race = "click 855 600", Back = "click 10 700";

	static string Cars (string shown) {
		// Keeps the first four letters of each shown line that starts with 'car', so a show with
		// cars 1 and 2 active gives 'car1 car2 '.
		return string.Concat(shown.Split('\n').Where(l => l.StartsWith("car")).Select(l => l.Substring(0, 4) + " "));
	}

	[Fact]
	public void NextAndPreviousSwitchCarsOnceTheShownCarHasArrived () {
		// Next before car 1 has reached the target only plays the click, and the two cars are both
		// shown until car 2 arrives.
		var o = Host.Run("wait 2.1", "load garageScene", "wait 0.1", Next, "show", "enter target car1", Next, "show", "enter target car2", "show", "prefs",
			Previous, "enter target car1", "show", "prefs", Previous, Race, "show", "prefs");
		Assert.Equal("play buttonClick at 0.5\n", o[3]);
		Assert.Equal("car1 ", Cars(o[4]));
		Assert.Equal("car1 car2 ", Cars(o[7]));
		Assert.Equal("car2 ", Cars(o[9]));
		Assert.Contains("SelectedPlayerCar = 2\n", o[10]);
		Assert.Equal("car1 ", Cars(o[13]));
		Assert.Contains("SelectedPlayerCar = 1\n", o[14]);
		// There is no Previous on car 1.
		Assert.Equal("", o[15]);
		Assert.Equal("play buttonClick at 0.5\n", o[16]);
		Assert.StartsWith("scene levelScene 3\n", o[17]);
		Assert.Contains("SelectedPlayerCar = 1\n", o[18]);
	}

	[Fact]
	public void CarSixSavedWorksOnASecondVisitAndBackAndEscapeOpenTheMainMenu () {
		// Next, then the arrival of each car from 2 to 6: ten commands, so the commands after them
		// start at index 14.
		var toCarSix = Enumerable.Range(2, 5).SelectMany(n => new[] { Next, "enter target car" + n });
		var o = Host.Run(new[] { "wait 2.1", "load garageScene", "wait 0.1", "enter target car1" }.Concat(toCarSix).Concat(new[] {
			Next, Back, "show", "load garageScene", "wait 0.1", Previous, "show", "enter target car6", Previous, "enter target car5", "show", "prefs", "key Escape", "show" }).ToArray());
		Assert.DoesNotContain("Exception", string.Concat(o));
		// There is no Next on car 6.
		Assert.Equal("", o[14]);
		Assert.Equal("play buttonClick at 0.5\n", o[15]);
		Assert.StartsWith("scene mainMenuScene 1\n", o[16]);
		Assert.Equal("car6 ", Cars(o[20]));
		Assert.Equal("car5 ", Cars(o[24]));
		Assert.Contains("SelectedPlayerCar = 5\n", o[25]);
		Assert.Equal("play buttonClick at 0.5\n", o[26]);
		Assert.StartsWith("scene mainMenuScene 1\n", o[27]);
	}

	[Fact]
	public void CarShiftsGearsByEngineRpmAndStopsWhenFrozen () {
		// 'drive' acts on the car on show, and 'wait 0.04' runs two frames after car 1 reaches the
		// target before the frozen car is shown.
		var o = Host.Run("wait 2.1", "load garageScene", "wait 0.1", "drive 400 600 50", "show", "drive 800 800 50", "show", "drive 300 300 0", "show", "enter target car1", "wait 0.04", "show");
		Assert.Contains("car1 gear 0 torque 348.02783 drag 0.2 constraints None\n", o[4]);
		Assert.Contains("car1 gear 1 torque 553.5055 drag 0.2 constraints None\n", o[6]);
		Assert.Contains("car1 gear 0 torque 348.02783 drag 0 constraints None\n", o[8]);
		Assert.Contains("car1 gear 0 torque 0 drag 0 constraints FreezePosition, FreezeRotation\n", o[11]);
	}
}
