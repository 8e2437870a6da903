/*
 * Hides the mouse cursor when the scene starts and, on every GUI pass, draws two credit labels
 * along the bottom edge of the screen.
 */
using UnityEngine;


public class CameraTex : MonoBehaviour {
	
	
	void Start () {
		Cursor.visible = false;
	}
	
	void Update () {
			
	
	}
	
	void  OnGUI() {
		GUI.Label(new Rect(8,Screen.height - 20,Screen.width - 4, 20), "IXTEVAN Winter Pack - Developed by Jordan Reyes");
		GUI.Label(new Rect(Screen.width - 200,Screen.height - 20, 200, 20), "Torrirex Entertainment ©");
		
	}
}
