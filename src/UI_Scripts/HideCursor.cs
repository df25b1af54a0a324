using UnityEngine;

public class HideCursor : MonoBehaviour {

	public bool HideTheCursor = true;

	// Update is called once per frame
	void Update () {

		if(HideTheCursor == true){

			Cursor.visible = false;

		}else{

			Cursor.visible = true;
		}

		// Locked every frame whatever HideTheCursor says, so only visibility changes.
		Cursor.lockState = CursorLockMode.Locked;
	}
}
