/*
 * Quits the running application when its OnClick handler is invoked.
 */
using UnityEngine;

public class ExitGameScript : MonoBehaviour {

    public void OnClick(){
		Application.Quit ();
	}
}
