/*
 * Holds one static flag, kept across scene loads; it has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour {
	[System.NonSerialized]
	public static bool isFromGamePlay;
}
