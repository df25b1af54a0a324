/*
 * Fires a volley of five missiles when FireMissile is pressed and the cooldown has passed, but
 * only if a forward raycast hits an object tagged EnemyGuy. The hit transform is stored as the
 * target and exposed through returnMissileTarget. The launch text is shown through HandleUI and
 * hidden half a second later by a coroutine.
 */
using UnityEngine;
using System.Collections;

public class ShoulderMissiles : MonoBehaviour
{

	public float lastShot;
	public Transform missileTarget;
	public GameObject missilePrefab;
	public float fireDelay = 1;
	public float damage = 1;
	GameObject UIObject;
	HandleUI UIInstance;

	public string buttonName = "Fire3";
	public LayerMask layerMask = -1;
	bool readyToFire = true;

	// Use this for initialization
	void Start ()
	{
		UIObject = GameObject.Find("UIController");
		UIInstance = UIObject.GetComponent<HandleUI>();

	}

	// Update is called once per frame
	void Update ()
	{
		HandleFiringMissile ();
	}

	void HandleFiringMissile ()
	{

		if (Input.GetButtonDown ("FireMissile") && readyToFire == true && Time.time > fireDelay + lastShot) {

			RaycastHit hit;

			Physics.Raycast (transform.position, transform.forward, out hit, Mathf.Infinity, layerMask);
			// The target is set even on a miss, so it becomes null when the ray hits nothing.
			missileTarget = hit.transform;

			Vector3 spawnPos = new Vector3 (transform.position.x, transform.position.y + 2f, transform.position.z);

			if (hit.transform != null && hit.transform.tag == "EnemyGuy") {

				UIInstance.DisplayMissileLaunched();
				StartCoroutine("HideMissileUINow");
				Instantiate (missilePrefab, spawnPos, transform.rotation);
				Instantiate (missilePrefab, spawnPos, transform.rotation);
				Instantiate (missilePrefab, spawnPos, transform.rotation);
				Instantiate (missilePrefab, spawnPos, transform.rotation);
				Instantiate (missilePrefab, spawnPos, transform.rotation);


			}

			// The cooldown restarts on every press that passes the check, whether or not a volley
			// launched.
			lastShot = Time.time;

		}



	}

	IEnumerator HideMissileUINow(){
		yield return new WaitForSeconds(0.5f);
		UIInstance.HideMissileLaunched();
	}



	public Transform returnMissileTarget(){
		return missileTarget;
	}
}
