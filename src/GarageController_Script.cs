/*
 * Runs the garage car selection screen on a scaled 1024x768 canvas. carsButtonCounter is the
 * 1-based number of the car on show, so car n is grageCarsArray[n-1]. It is restored from the
 * "SelectedPlayerCar" preference and saved back to it. Next and Previous activate the neighbouring
 * car, make the first target a trigger and clear setTriggerOFF. Update hides the car that was left
 * once GarageTarget2Controller_Script1.setTriggerOFF turns true. This class only ever sets
 * isNotDisableFunction to false, so further presses act only after other code sets it true.
 */
using UnityEngine;

[System.Serializable]
public class GarageController_Script : MonoBehaviour {
	private float originalWidth;
	
	private float originalHeight;
	
	private Vector3 scale;
	
	public GUISkin skin;
	
	private int carsButtonCounter;
	
	public GameObject[] grageCarsArray;
	
	public GameObject[] targetArray;
	
	private bool isNext;
	
	[System.NonSerialized]
	public static bool isNotDisableFunction;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public GUIStyle nextButtonStyle;
	
	public GUIStyle previousButtonStyle;
	
	public GUIStyle backButtonStyle;
	
	public GUIStyle raceButtonStyle;
	
	public GarageController_Script () {
		originalWidth = 1024f;
		originalHeight = 768f;
		carsButtonCounter = 1;
	}
	
	public virtual void Start () {
		if (PlayerPrefs.HasKey("SelectedPlayerCar")) {
			// The saved value is used as a 1-based number; a stored 3 activates grageCarsArray[2].
			carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
			grageCarsArray[(carsButtonCounter - 1)].SetActive(true);
		} else {
			carsButtonCounter = 1;
			grageCarsArray[(carsButtonCounter - 1)].SetActive(true);
		}
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// Cleared here, so Next and Previous play their sound but change nothing until
		// isNotDisableFunction is set true from outside this class.
		isNotDisableFunction = false;
	}
	
	public virtual void Update () {
		// The flag stays true until a button press clears it, so this block repeats every frame,
		// writing the same position, deactivation and preference each time.
		if (GarageTarget2Controller_Script1.setTriggerOFF) {
			targetArray[0].collider.isTrigger = false;
			if (isNext) {
				// After Next the counter has already gone up, so counter - 2 is the car just left:
				// going from car 2 to car 3 hides grageCarsArray[1], which is car 2.
				grageCarsArray[(carsButtonCounter - 2)].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				grageCarsArray[(carsButtonCounter - 2)].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			} else if ((carsButtonCounter < grageCarsArray.Length)) {
				grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
				grageCarsArray[carsButtonCounter].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			}
		}
	}
	
	public virtual void OnGUI () {
		scale.x = (Screen.width / originalWidth);
		scale.y = (Screen.height / originalHeight);
		scale.z = 1f;
		Matrix4x4 tempMatrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		// Race saves the current car number before loading the level scene.
		if (GUI.Button(new Rect(855f, 600f, 160f, 170f), string.Empty, raceButtonStyle)) {
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene");
		}
		// Releasing Escape counts as Back too; it is tested on each OnGUI call.
		if (GUI.Button(new Rect(0f, 600f, 160f, 170f), string.Empty, backButtonStyle) || Input.GetKeyUp(KeyCode.Escape)) {
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("mainMenuScene");
		}
		// The counter test runs first, so on car 6 the Next button is not drawn at all; the inner
		// test repeats it and adds the isNotDisableFunction gate.
		if (((carsButtonCounter < 6) && GUI.Button(new Rect(920f, 320f, 74f, 108f), string.Empty, nextButtonStyle))) {
			startUpSoundController.SendMessage("playButtonSound");
			if ((((carsButtonCounter < 6) && isNotDisableFunction))) {
				// Every branch does the same steps: it unfreezes the car, clears setTriggerOFF so
				// Update stops hiding cars, makes the first target a trigger and activates index
				// counter (car counter + 1). It then records the direction, locks input and
				// advances the counter. On car 1, grageCarsArray[1] is activated and the counter
				// becomes 2.
				if ((carsButtonCounter == 1)) {
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[carsButtonCounter].SetActive(true);
					isNext = true;
					isNotDisableFunction = false;
					carsButtonCounter++;
				} else {
					if ((carsButtonCounter == 2)) {
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[carsButtonCounter].SetActive(true);
						isNext = true;
						isNotDisableFunction = false;
						carsButtonCounter++;
					} else {
						if ((carsButtonCounter == 3)) {
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script1.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter++;
						} else {
							if ((carsButtonCounter == 4)) {
								GarageCar_Script.freezeCar = false;
								GarageTarget2Controller_Script1.setTriggerOFF = false;
								targetArray[0].collider.isTrigger = true;
								grageCarsArray[carsButtonCounter].SetActive(true);
								isNext = true;
								isNotDisableFunction = false;
								carsButtonCounter++;
							} else {
								if ((carsButtonCounter == 5)) {
									GarageCar_Script.freezeCar = false;
									GarageTarget2Controller_Script1.setTriggerOFF = false;
									targetArray[0].collider.isTrigger = true;
									grageCarsArray[carsButtonCounter].SetActive(true);
									isNext = true;
									isNotDisableFunction = false;
									carsButtonCounter++;
								} else {
									if ((carsButtonCounter == 6)) {
										GarageCar_Script.freezeCar = false;
										GarageTarget2Controller_Script1.setTriggerOFF = false;
										targetArray[0].collider.isTrigger = true;
										grageCarsArray[carsButtonCounter].SetActive(true);
										isNext = true;
										isNotDisableFunction = false;
										carsButtonCounter++;
									}
								}
							}
						}
					}
				}
			}
		}
		// Previous mirrors Next. It is not drawn on car 1, it activates index counter - 2 (car
		// counter - 1), sets isNext false and decrements; from car 4 it shows grageCarsArray[2],
		// which is car 3.
		if (((carsButtonCounter > 1) && GUI.Button(new Rect(30f, 320f, 74f, 108f), string.Empty, previousButtonStyle))) {
			startUpSoundController.SendMessage("playButtonSound");
			if ((((carsButtonCounter > 1) && isNotDisableFunction))) {
				if ((carsButtonCounter == 2)) {
					GarageCar_Script.freezeCar = false;
					GarageTarget2Controller_Script1.setTriggerOFF = false;
					targetArray[0].collider.isTrigger = true;
					grageCarsArray[(carsButtonCounter - 2)].SetActive(true);
					isNext = false;
					isNotDisableFunction = false;
					carsButtonCounter--;
				} else {
					if ((carsButtonCounter == 3)) {
						GarageCar_Script.freezeCar = false;
						GarageTarget2Controller_Script1.setTriggerOFF = false;
						targetArray[0].collider.isTrigger = true;
						grageCarsArray[(carsButtonCounter - 2)].SetActive(true);
						isNext = false;
						isNotDisableFunction = false;
						carsButtonCounter--;
					} else {
						if ((carsButtonCounter == 4)) {
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script1.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[(carsButtonCounter - 2)].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter--;
						} else {
							if ((carsButtonCounter == 5)) {
								GarageCar_Script.freezeCar = false;
								GarageTarget2Controller_Script1.setTriggerOFF = false;
								targetArray[0].collider.isTrigger = true;
								grageCarsArray[(carsButtonCounter - 2)].SetActive(true);
								isNext = false;
								isNotDisableFunction = false;
								carsButtonCounter--;
							} else {
								if ((carsButtonCounter == 6)) {
									GarageCar_Script.freezeCar = false;
									GarageTarget2Controller_Script1.setTriggerOFF = false;
									targetArray[0].collider.isTrigger = true;
									grageCarsArray[(carsButtonCounter - 2)].SetActive(true);
									isNext = false;
									isNotDisableFunction = false;
									carsButtonCounter--;
								}
							}
						}
					}
				}
			}
		}
		// Restores the matrix saved before scaling, so later GUI drawing does not inherit the
		// scale.
		GUI.matrix = tempMatrix;
	}
}
