/*
 * Walks an enemy on its navmesh to a randomly chosen pathfinding delay point and halts it once it
 * enters that point's trigger. A small movement state controls this: 1 walks, 2 holds, 3 heads for
 * the centre point, and 4 and 5 do nothing.
 */
using UnityEngine;

public class EnemyLogic : MonoBehaviour {

	public Transform TargetDestinationPoint;
	public Transform DelayPoint; 
	private int selectDelay;
	private int CurrentMovement;
	public bool InCombatZone = false; // region where enemies move to start shooting back.

	void Start () {
	
		SelectCombatZone();
		CurrentMovement = 1;
	}

	void Update () {
	
		MovementHandler ();
	}

	void SelectCombatZone () {

		selectDelay = Random.Range(1,4);

		switch (selectDelay) {

			case 1: DelayPoint = GameObject.Find("PathfindingDelay1").transform;
					break;
			case 2: DelayPoint = GameObject.Find("PathfindingDelay2").transform;
					break;
			case 3: DelayPoint = GameObject.Find("PathfindingDelay3").transform;
					break;
			case 4: DelayPoint = GameObject.Find("PathfindingDelay4").transform;
					break;
				}

        TargetDestinationPoint = GameObject.Find("CentrePoint").transform;
	}

	void OnTriggerEnter (Collider other) {
		
		// Only a trigger collider on the delay point's own transform counts; other triggers leave
		// the enemy walking.
		if (other.transform == DelayPoint){ 

			InCombatZone = true; 
		}

	}

	void MovementHandler () {

		switch (CurrentMovement) {

			case 1: MoveEnemies();
					break;

			case 2: break;

			case 3: MoveToFinalZone();
					break;

			case 4: break;

			case 5: break;
				}
	}

	void MoveEnemies (){

		if (!InCombatZone) {
			// The destination is reassigned every frame until the trigger is reached.
			transform.GetComponent<NavMeshAgent>().destination = DelayPoint.position;	
		}
		else{

			transform.GetComponent<NavMeshAgent>().Stop();
			// Leaving state 1 ends the per-frame destination updates, so the Stop holds.
			CurrentMovement = 2;
		}

	}

	void MoveToFinalZone () {

		transform.GetComponent<NavMeshAgent>().destination = TargetDestinationPoint.position;
		}
}
