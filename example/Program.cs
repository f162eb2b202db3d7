// The example host: does the Unity engine's part for the game's scripts in a console. Scene files are
// not written, so it builds each scene's objects itself, with blank placeholders for clips and skins.
// Like Unity it loads scene 0 first, then runs the commands read from standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Each name is used both as the object's name and as its tag in a race scene, so host commands
	/// find a car by name while scripts find it by tag.
	/// </summary>
	static readonly string[] carTags = { "playerCar", "enemyCar1", "enemyCar2", "enemyCar3", "enemyCar4", "enemyCar5" };

	public static void Main () {
		// Floats print and parse with a point whatever the machine's culture, and the tests
		// compare that text.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The index of each name is its scene number: LoadLevel(0) opens startUpScene, and show
		// prints level1Scene as 10.
		Engine.scenes = new[] { "startUpScene", "mainMenuScene", "garageScene", "levelScene", "loadingScene", "level2Scene", "level3Scene", "level4Scene", "gameOverScene", "settingsScene", "level1Scene", "creditsScene" };
		Engine.build = Build;
		Application.LoadLevel(0);
		// The pending load takes effect at the end of this zero-length frame, which builds scene
		// 0; its scripts' Start runs only in the first frame of the first command.
		Engine.Frame(0f);
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Each command is echoed before its output, which is how the tests split the output
			// per command; blank lines are neither run nor echoed.
			Console.WriteLine("> " + line);
			try {
				Run(words);
			} catch (Exception e) {
				// A bad command, such as a missing word, an unknown scene or object, or a number
				// that does not parse, is reported, and the next line is still read.
				Console.WriteLine("cannot " + line + ": " + e.Message);
			}
		}
	}

	static void Run (string[] words) {
		switch (words[0]) {
		case "wait":
			// One frame is 0.02 s, so 'wait 2.1' runs 105 frames and 'wait 0.1' five; 'wait 0'
			// runs none.
			for (var frames = Math.Round(Number(words[1]) / 0.02f); frames > 0; frames--) Frame();
			break;
		case "load":
			// A number is taken as the scene index and anything else as a scene name; an unknown
			// name gives -1 and is refused below.
			var index = int.TryParse(words[1], out var i) ? i : Array.IndexOf(Engine.scenes, words[1]);
			if (index < 0 || index >= Engine.scenes.Length) throw new ArgumentException("no scene " + words[1]);
			Application.LoadLevel(index);
			// The new scene is built at the end of this frame and its scripts' Start waits for the
			// next one, so tests follow a load with a wait.
			Frame();
			break;
		case "click":
			// The click lasts one frame, since Engine.Frame clears it, so a GUI.Button can be true
			// only in the frame run here.
			Engine.click = new Vector3(Number(words[1]), Number(words[2]), 0f);
			Frame();
			break;
		case "key":
			// Only the names defined in KeyCode parse; the key counts as released for this one
			// frame.
			Engine.keyUp = Enum.Parse<KeyCode>(words[1]);
			Frame();
			break;
		case "screen":
			// No frame is run, so the scripts see the new size from the next frame on.
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "set":
			// Sets the value directly and runs no frame; a send that follows reads it.
			Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
			break;
		case "send":
			// Every active object gets the message, and each of its components that has a method
			// of that name runs it.
			foreach (var o in Engine.Active()) o.transform.SendMessage(words[1]);
			Frame();
			break;
		case "enter":
			// Both objects must be active; the second one's first Collider, or null if it has
			// none, is passed as the other collider.
			var trigger = Find(words[1]).collider;
			var other = Find(words[2]).collider;
			if (!trigger.isTrigger) throw new ArgumentException(words[1] + " is not a trigger");
			// Every component of the trigger object is tried, so each script on it that has
			// OnTriggerEnter reacts.
			foreach (var script in trigger.gameObject.GetComponents<Component>()) Engine.Call(script, "OnTriggerEnter", other);
			Frame();
			break;
		case "drive":
			// Garage cars that are not on show are inactive, so only the shown car is driven: the
			// first two numbers are its front wheels' rpm, the third its forward speed.
			foreach (var car in Engine.Active().Select(o => o.GetComponent<GarageCar_Script>()).Where(c => c != null)) {
				car.FrontLeftWheel.rpm = Number(words[1]);
				car.FrontRightWheel.rpm = Number(words[2]);
				car.rigidbody.velocity = new Vector3(0f, 0f, Number(words[3]));
			}
			Frame();
			break;
		case "show":
			Show();
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		default:
			Console.WriteLine("unknown command " + words[0]);
			break;
		}
	}

	/// <summary>
	/// Every host frame is 0.02 s long.
	/// </summary>
	static void Frame () {
		Engine.Frame(0.02f);
	}

	static float Number (string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name) {
		// Only active objects are searched, so a garage car that is not on show cannot be found.
		return Engine.Active().FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static void Show () {
		Console.WriteLine("scene " + Application.loadedLevelName + " " + Application.loadedLevel);
		// These are the labels of the last frame run, since each frame clears them first.
		foreach (var label in Engine.labels) Console.WriteLine("label " + label);
		foreach (var o in Engine.Active()) {
			var text = o.name;
			foreach (var c in o.GetComponents<Component>()) {
				if (c is Text t) text += " text " + t.text;
				if (c is Slider s) text += " slider " + s.value;
				// A source with no clip shows an empty name.
				if (c is AudioSource a) text += " audio " + a.clip?.name + " " + a.volume;
				if (c is GarageCar_Script car) text += " gear " + car.CurrentGear + " torque " + car.FrontLeftWheel.motorTorque + " drag " + car.rigidbody.drag + " constraints " + car.rigidbody.constraints;
			}
			Console.WriteLine(text);
		}
	}

	/// <summary>
	/// Called by the engine at the end of the frame that loads a scene, after the objects not kept
	/// are destroyed; scenes not named here, such as mainMenuScene, loadingScene and levelScene,
	/// get no objects of their own.
	/// </summary>
	static void Build (string scene) {
		if (scene == "startUpScene") {
			var sound = Add<StartUpSoundController_Script>("soundController");
			sound.bgMusic_MenuClip = new AudioClip { name = "menuMusic" };
			sound.bgMusic_GamePlayClip = new AudioClip { name = "gamePlayMusic" };
			sound.buttonSound_Clip = new AudioClip { name = "buttonClick" };
		} else if (scene == "settingsScene") {
			var settings = Add<settingSoundVolumeController_Script>("settings");
			settings.sB = Add<Slider>("sB");
			settings.mB = Add<Slider>("mB");
		} else if (scene == "creditsScene") {
			Add<CreditsController_Script1>("credits");
		} else if (scene == "garageScene") {
			// The six garage cars, car1 to car6, each with a body, two front wheels and six gear
			// ratios; all start inactive.
			var cars = new GameObject[6];
			for (int n = 0; n < 6; n++) {
				var car = Add<GarageCar_Script>("car" + (n + 1));
				car.gameObject.AddComponent(typeof(Rigidbody));
				// The wheels are Colliders too, so a car's collider is its front left wheel, which
				// is not a trigger.
				car.FrontLeftWheel = (WheelCollider)car.gameObject.AddComponent(typeof(WheelCollider));
				car.FrontRightWheel = (WheelCollider)car.gameObject.AddComponent(typeof(WheelCollider));
				car.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
				car.gameObject.SetActive(false);
				cars[n] = car.gameObject;
			}
			// The target is a trigger, so 'enter target carN' reaches its script.
			var target = Add<Collider>("target");
			target.isTrigger = true;
			target.gameObject.AddComponent(typeof(GarageTarget2Controller_Script1));
			var garage = Add<GarageController_Script>("garage");
			garage.grageCarsArray = cars;
			garage.targetArray = new[] { target.gameObject };
		} else if (scene == "gameOverScene") {
			var results = Add<GameOverController_Script>("results");
			results.names = Enumerable.Range(1, 6).Select(n => Add<Text>("name" + n)).ToArray();
			results.times = Enumerable.Range(1, 6).Select(n => Add<Text>("time" + n)).ToArray();
			// An object carrying the tag that FindGameObjectsWithTag looks up; the race tests
			// check it is gone after a restart.
			new GameObject("restartObject").tag = "destroyObjectOnRestart";
		} else if (scene.StartsWith("level") && scene != "levelScene") {
			var race = new GameObject("race");
			race.AddComponent(typeof(carsController_Script));
			race.AddComponent(typeof(Timer_Script));
			var finishLine = Add<Collider>("finishLine");
			finishLine.isTrigger = true;
			finishLine.gameObject.AddComponent(typeof(FinishLineController_Script));
			// Each car is a collider named as its tag, so 'enter finishLine playerCar' passes it
			// to the finish line's script.
			foreach (var tag in carTags) Add<Collider>(tag).gameObject.tag = tag;
		}
	}

	/// <summary>
	/// A new object, with its Transform, is registered with the engine and given one component of
	/// type T, which is returned.
	/// </summary>
	static T Add<T> (string name) where T : Component {
		return (T)new GameObject(name).AddComponent(typeof(T));
	}
}
