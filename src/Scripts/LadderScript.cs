/*
 * Lets the player climb by holding W while inside this ladder's trigger. The player moves up five
 * units per second, multiplied by climbSpeed.
 */
using UnityEngine;

public class LadderScript : MonoBehaviour {

	public GameObject ThePlayerObj;
	public bool canClimb = false;
	public float climbSpeed = 1;
	
	Vector3 GoUp = new Vector3(0, 5, 0);
	Vector3 GoDown = new Vector3(0, 0, 0);
	
	void Start () {
	
		ThePlayerObj = GameObject.FindGameObjectWithTag("Player");
	
	}

	void Update () {
	
		if(canClimb == true){
		
			if( Input.GetKey( KeyCode.W ) ){
					
				// Translate uses the player's local space, so up is the player's own up axis.
				ThePlayerObj.transform.Translate(GoUp * Time.deltaTime * climbSpeed );
				
				}
			
			if( Input.GetKey( KeyCode.S ) ){
					
				ThePlayerObj.transform.Translate(GoDown * Time.deltaTime * climbSpeed );
					
				}
			}
		}

	void OnTriggerEnter (Collider coll) {
	
		if(coll.gameObject == ThePlayerObj){

			canClimb = true;
		}
	}

	void OnTriggerExit (Collider collo) {
	
		if(collo.gameObject == ThePlayerObj){

			canClimb = false;
		}
	}
}
