/*
 * Drives a garage display car. Each frame it derives engine RPM from the mean front wheel rpm
 * times the current gear ratio, picks a gear with ShiftGears, and applies torque scaled by the
 * static speedFactor. The static freezeCar flag, which other classes set, zeroes speedFactor and
 * locks the rigidbody.
 */
using UnityEngine;

[System.Serializable]
public class GarageCar_Script : MonoBehaviour {
	public WheelCollider FrontLeftWheel;
	
	public WheelCollider FrontRightWheel;
	
	public float[] GearRatio;
	
	public int CurrentGear = 0;
	
	public float EngineTorque = 600f;
	
	public float MaxEngineRPM = 3000f;
	
	public float MinEngineRPM = 1000f;
	
	[System.NonSerialized]
	public static float speedFactor;
	
	private float EngineRPM;
	
	private float originalWidth = 1024f;
	
	private float originalHeight = 768f;
	
	private Vector3 scale;
	
	public GUISkin skin;
	
	[System.NonSerialized]
	public static bool freezeCar;
	
	public virtual void Start () {
		rigidbody.centerOfMass = new Vector3(-0.013f, 0f, 0f);
	}
	
	public virtual void Update () {
		rigidbody.drag = (rigidbody.velocity.magnitude / 250f);
		// Example: wheels at 400 and 600 rpm with a ratio of 4 give 500 × 4 = 2000 engine RPM.
		EngineRPM = ((((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f)) * GearRatio[CurrentGear]);
		ShiftGears();
		// speedFactor is set further down, so a change to freezeCar reaches the torque only on the
		// next frame.
		FrontLeftWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * speedFactor);
		FrontRightWheel.motorTorque = ((EngineTorque / GearRatio[CurrentGear]) * speedFactor);
		if (freezeCar) {
			speedFactor = 0f;
			rigidbody.constraints = (RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezeRotationX);
		} else {
			speedFactor = 2.5f;
			rigidbody.constraints = RigidbodyConstraints.None;
		}
	}
	
	public virtual void ShiftGears () {
		int tempCounter;
		if (EngineRPM >= MaxEngineRPM) {
			tempCounter = CurrentGear;
			for (int AppropriateGear = 0; AppropriateGear < GearRatio.Length; AppropriateGear++) {
				// An upshift takes the lowest-index gear that brings left-wheel rpm times ratio
				// under MaxEngineRPM, and keeps the gear if none does. The downshift below scans
				// from the highest index for a gear above MinEngineRPM.
				if ((FrontLeftWheel.rpm * GearRatio[AppropriateGear]) < MaxEngineRPM) {
					tempCounter = AppropriateGear;
					break;
				}
			}
			CurrentGear = tempCounter;
		}
		if (EngineRPM <= MinEngineRPM) {
			tempCounter = CurrentGear;
			for (int AppropriateGear = (GearRatio.Length - 1); AppropriateGear >= 0; AppropriateGear--) {
				if ((FrontLeftWheel.rpm * GearRatio[AppropriateGear]) > MinEngineRPM) {
					tempCounter = AppropriateGear;
					break;
				}
			}
			CurrentGear = tempCounter;
		}
	}
}
