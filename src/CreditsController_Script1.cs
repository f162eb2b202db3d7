/*
 * Draws a single Back button on a 1024x768 virtual canvas stretched to the real screen; pressing
 * it loads the main menu scene.
 */
using UnityEngine;

[System.Serializable]
public class CreditsController_Script1 : MonoBehaviour {
	private float originalWidth;
	
	private float originalHeight;
	
	private Vector3 scale;
	
	public GUISkin skin;
	
	public CreditsController_Script1 () {
		originalWidth = 1024f;
		originalHeight = 768f;
	}
	
	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnGUI () {
		scale.x = (Screen.width / originalWidth);
		scale.y = (Screen.height / originalHeight);
		scale.z = 1f;
		Matrix4x4 tempMatrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		// With a canvas height of 768 the button's top is at y = 648, so its 100-unit height ends
		// 20 units above the canvas bottom.
		if (GUI.Button(new Rect(100f, (originalHeight - 120f), 100f, 100f), "Back")) {
			Application.LoadLevel("mainMenuScene");
		}
		GUI.matrix = tempMatrix;
	}
}
