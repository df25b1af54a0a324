/*
 * Spins this object about its local up axis at spinSpeed degrees per second.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {

	public int spinSpeed = 5;

	void Update () {
	
		SpinArrow ();
	}

	void SpinArrow () {
	
		transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);

	}
}
