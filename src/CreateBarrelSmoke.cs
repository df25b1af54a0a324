using UnityEngine;

public class CreateBarrelSmoke : MonoBehaviour {

	public GameObject particlePrefab;


	void Start () {
	
	}

	public void MakeMoreSmoke(){

		Vector3 spawnPos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		Instantiate(particlePrefab,spawnPos,transform.rotation);

	}



}
