using UnityEngine;

[System.Serializable]
public class carsController_Script : MonoBehaviour {
	[System.NonSerialized]
	public static int player_lapCount;
	
	[System.NonSerialized]
	public static int enemy1_lapCount;
	
	[System.NonSerialized]
	public static int enemy2_lapCount;
	
	[System.NonSerialized]
	public static int enemy3_lapCount;
	
	[System.NonSerialized]
	public static int enemy4_lapCount;
	
	[System.NonSerialized]
	public static int enemy5_lapCount;
	
	/// <summary>
	/// The counts are static and outlive the scene, so each race begins from lap 0.
	/// </summary>
	public virtual void Start () {
		player_lapCount = 0;
		enemy1_lapCount = 0;
		enemy2_lapCount = 0;
		enemy3_lapCount = 0;
		enemy4_lapCount = 0;
		enemy5_lapCount = 0;
	}
}
