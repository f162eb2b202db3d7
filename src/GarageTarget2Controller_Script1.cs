using UnityEngine;

[System.Serializable]
public class GarageTarget2Controller_Script1 : MonoBehaviour {
	[System.NonSerialized]
	public static bool setTriggerOFF;
	
	/// <summary>
	/// The flag is static and outlives the scene, so each visit to the garage begins with it clear.
	/// </summary>
	public virtual void Start () {
		setTriggerOFF = false;
	}
	
	/// <summary>
	/// The arriving car stops here, and the garage may switch cars again.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		setTriggerOFF = true;
		GarageCar_Script.freezeCar = true;
		GarageController_Script.isNotDisableFunction = true;
	}
}
