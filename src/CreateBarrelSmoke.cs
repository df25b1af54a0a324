/*
 * Spawns one copy of the assigned prefab at this object's position and rotation.
 */
using UnityEngine;

public class CreateBarrelSmoke : MonoBehaviour {

	public GameObject particlePrefab;


	void Start () {
	
	}

	public void MakeMoreSmoke(){

		Instantiate(particlePrefab,transform.position,transform.rotation);

	}



}
