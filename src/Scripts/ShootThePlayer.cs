/*
 * Turns an enemy to face the player every frame and fires rigidbody bullets at irregular
 * intervals. It fires only while a sphere cast toward the player hits the player first. LookMode 0
 * switches FireMode to 0, and because FireStates runs before LookStates, shooting can start only
 * from the frame after Start.
 */
using UnityEngine;

public class ShootThePlayer : MonoBehaviour {

	public GameObject ThePlayerObj;
	public GameObject EnemyBullets;

	public int FireMode;
	public int LookMode;
	public bool FireAtPlayer = false;
	public float EnemyFireRate;
	public float EnemyLastShot;

	public LayerMask Lmask;

	public float minTime=0.1f;
	public float maxTime=1f;
	public float maxSight = 2500f;
	public float rayRadius=1;
	public float lineOfSight = 3.5f;

	void Start () {

		ThePlayerObj = GameObject.FindGameObjectWithTag("Player");
		FireAtPlayer = false;
		FireMode = -1;
		LookMode = 0;
		EnemyLastShot = 0f;
	}

	void Update () {
		FireStates();
		LookStates();
	}

	void FireStates () {

		switch (FireMode) {
		
			case 0: FireWeaponAtPlayer();
			break; 
			case 1: break;
			case 2: break;
			
			}
	}

    void LookStates()
    {
        switch (LookMode)
        {

            case 0:
                LookAtPlayer();
                FireMode = 0;
                break;

            case 1:
                LookAtPlayer();
                break;

            case 2:
                break;

        }
    }

    void LookAtPlayer()
    {
        transform.LookAt(ThePlayerObj.transform.position);
    }
	
	void FireWeaponAtPlayer () {

		// The extra delay is rolled again each frame: with EnemyFireRate 2 and the last shot at
		// 10, no shot comes before 12.1, and one follows just after 13 if the player stays
		// visible.
		if(Time.time > EnemyFireRate + EnemyLastShot + Random.Range (minTime,maxTime) && PlayerInLineOfSight()){

			FireWeapon();
			EnemyLastShot = Time.time;
		}
	}

    bool PlayerInLineOfSight()
    {

        bool isPlayerInSight = false;

        Vector3 dirToTarget = ThePlayerObj.transform.position - transform.position;

        RaycastHit hit;   
        // Limited to the layers in Lmask and to maxSight; any other collider hit first blocks the
        // shot.
        if(Physics.SphereCast(transform.position, rayRadius, dirToTarget.normalized, out hit, maxSight, Lmask))
        {
            if(hit.collider.tag == "Player")
            {
                isPlayerInSight = true;    
            }
        }

        return isPlayerInSight;
    }

	void FireWeapon()  {

        // Requires a child named EnemyFirePoint; the bullet takes the enemy's facing.
        Vector3 LaserPos = transform.Find("EnemyFirePoint").position;
        GameObject Bullet = Instantiate(EnemyBullets, LaserPos, transform.rotation) as GameObject;
        // The direction is not normalized, so force grows with distance: a player 20 units away
        // gets a push of magnitude 200.
        Vector3 BulletDirection = ThePlayerObj.transform.position - LaserPos;
        Rigidbody rBody = Bullet.gameObject.GetComponent<Rigidbody>();
        rBody.AddForce(BulletDirection * 10);
	}

}
