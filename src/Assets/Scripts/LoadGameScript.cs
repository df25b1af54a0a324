/*
 * Loads the scene whose name is passed to ChangeToScene in place of the current scene.
 */
using UnityEngine;

public class LoadGameScript : MonoBehaviour {

    public void ChangeToScene (string sceneToChangeTo){
	
		Application.LoadLevel (sceneToChangeTo);
	}
}
