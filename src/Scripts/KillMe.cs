/*
 * Destroys its own GameObject suicideTimer seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class KillMe : MonoBehaviour {

	public float suicideTimer = 1;

	void Start () {
		StartCoroutine ("SuicideTime");
	}

	IEnumerator SuicideTime () {

		yield return new WaitForSeconds (suicideTimer);
		Destroy (gameObject);
	}
}
