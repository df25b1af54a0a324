/*
 * Flies a homing missile each frame. It takes its target from the ShoulderCannon's
 * ShoulderMissiles component, turns toward it with random jitter that depends on distance, and
 * moves forward at a fixed speed. Within half of missileExplosionRadius of the launcher's target,
 * it spawns an effect, deals falloff area damage and is destroyed. Otherwise it is removed one
 * second after its ten-second lifetime runs out.
 */
using UnityEngine;
using System;

public class MissileScript : MonoBehaviour {
	
	public Transform target;

	private float rocketTurnSpeed;
	private float rocketSpeed;
	
	private float randomOffset;
	private float timerSinceLaunch;
	private float objectLifeTimerValue;
	public GameObject MissileExplosionEffect;

	private GameObject SMs;
	private ShoulderMissiles MissScript;
	private Transform tempTrans;

	public float missileExplosionRadius;

	public bool isAlive = true;

	// Use this for initialization
	void Start () {

		rocketTurnSpeed = 50f;
        rocketSpeed = 45f;
		randomOffset = 0f;
		timerSinceLaunch = 0;
		objectLifeTimerValue = 10f;

		// Requires an object tagged ShoulderCannon that carries a ShoulderMissiles component.
		SMs = GameObject.FindGameObjectWithTag("ShoulderCannon");
		MissScript = SMs.GetComponent<ShoulderMissiles>();
	
	}
	
	// Update is called once per frame
	void Update () {

        // Runs before SetTargetPosition, so it measures against the target stored on the previous
        // frame.
        ExplodeOnNearing();
		SetTargetPosition ();

		timerSinceLaunch += Time.deltaTime;
		
		// Without a target, the missile neither turns nor moves.
		if (target != null) { 
			
			// For the first second, the missile steers straight at the target at the initial turn
			// rate of 50 degrees per second.
			if(timerSinceLaunch > 1)
			{
				if((target.position - transform.position).magnitude > 25) 
				{ 
					// Far from the target, the aim point wanders up to 75 units, so the flight
					// path weaves.
					randomOffset = 75f; rocketTurnSpeed = 90f;
				} 
				else
				{ 
					randomOffset = 5f; 
					// Turn speed is not reset between 10 and 25 units, so it keeps whatever value
					// it last had.
					if((target.position - transform.position).magnitude < 10) 
					{
						rocketTurnSpeed = 180f;
					} 
				}
				
			}

			Vector3 direction = target.position - transform.position + UnityEngine.Random.insideUnitSphere * randomOffset;
			direction.Normalize();
			
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), rocketTurnSpeed * Time.deltaTime);
			transform.Translate(Vector3.forward * rocketSpeed * Time.deltaTime);
			}

		if (timerSinceLaunch > objectLifeTimerValue) {

			// Removes the missile one second after the lifetime is exceeded.
			Destroy (transform.gameObject, 1);
		}

		KillObject ();
    }

	void SetTargetPosition (){

		if (MissScript.returnMissileTarget() != null) {

			// Stored before the tag check, so ExplodeOnNearing measures distance to whatever the
			// launcher returns, enemy or not.
			tempTrans = MissScript.returnMissileTarget();

			if(tempTrans.gameObject.tag == "EnemyGuy"){

				target = tempTrans;
			}
			else{
				Debug.Log("Not Targeting Enemy");
			}

		}
	}

	void ExplodeOnNearing () {

		if (tempTrans != null){

			// The trigger distance is half of missileExplosionRadius, while the damage sphere
			// below has a fixed radius of 30.
			if(Vector3.Distance(transform.position, tempTrans.position) < missileExplosionRadius / 2){

				Vector3 ExplosionPoint = transform.position;
				Instantiate(MissileExplosionEffect, ExplosionPoint, transform.rotation);
				// An enemy 15 units away takes 70 × (1 − 15/30) = 35.
				AreaDamageEnemies(ExplosionPoint, 30, 70);
				// KillObject, at the end of this Update, then destroys the missile.
				isAlive = false;
			}
		}
	}

	void AreaDamageEnemies (Vector3 location, float radius, float damage) {
		
		Collider[] hitColliders = Physics.OverlapSphere(location, radius);
		foreach (Collider hit in hitColliders)
			
		{
			HealthHandler enemy = hit.GetComponent<HealthHandler>();
			
			if (enemy != null)
			{
				
				float proximity = (location - enemy.transform.position).magnitude;
				float effect = 1 - (proximity / radius);
				
				enemy.SendMessage("ExplodeDamage", damage * effect);
				
			}
		}
	}

	void KillObject () {

		if(isAlive == false){

			Destroy(transform.gameObject);
		}
	}
}
