/*
 * Steers a bomber along a navmesh to one of four bomb-zone triggers picked at random. Touching a
 * BombingZone-tagged trigger arms a countdown, and then the bomber detonates: it spawns a bomb
 * effect, deals falloff damage to nearby HealthHandler objects plus flat damage to the player, and
 * destroys itself. FixedUpdate looks up the zones again each step and marks any that have vanished
 * as dead, so selection skips them. Once DoomsDayCounter equals 20 at selection time, the bomber
 * heads for the centre point instead.
 */
using UnityEngine;

public class BombermanScript : MonoBehaviour {

	public GameObject ThePlayerObj;
	private PlayerHealthScript PHS;
    public Rigidbody RB;
	public HealthHandler HHp;

	/// <summary>
	/// Each flag starts true and is only ever cleared, once its BombZone trigger object can no
	/// longer be found.
	/// </summary>
	public bool WT1Alive = true;
	public bool WT2Alive = true;
	public bool WT3Alive = true;
	public bool WT4Alive = true;

	public Transform SelectedWatchTower;
	private int selectWatchTower;
	private int CurrentMovement;

	private Transform PlayerTower;
	private Transform WatchTower1;
	private Transform WatchTower2;
	private Transform WatchTower3;
	private Transform WatchTower4;

	public int DoomsDayCounter;
	public bool AtBombingZone;
	public GameObject TheBombPrefab;

	public bool Explode;
	public float ExplosionCountdown = 100;

	void Start () {

		ThePlayerObj = GameObject.FindWithTag("Player");
		PHS = ThePlayerObj.GetComponent<PlayerHealthScript>();
		InitWatchTowers();
		// Random.Range with int bounds excludes the maximum, so this picks 1 to 4, one per watch
		// tower.
		selectWatchTower = Random.Range(1,5);
		SelectBombingZone();
	}

	void FixedUpdate () {
		MoveBombers();
		BombCountDown();
		// Runs every physics step so a destroyed zone trigger flips its alive flag before the next
		// selection.
		InitWatchTowers();
	}

	void InitWatchTowers () {
	
		if(GameObject.Find("BombZone1Trigger") == null){
            WT1Alive = false;
        }
		else{
			WatchTower1 = GameObject.Find("BombZone1Trigger").transform;
		}
		if(GameObject.Find("BombZone2Trigger") == null){
            WT2Alive = false;
        }
		else{
			WatchTower2 = GameObject.Find("BombZone2Trigger").transform;  
		}
		if(GameObject.Find("BombZone3Trigger") == null){
            WT3Alive = false;
        }
		else{
			WatchTower3 = GameObject.Find("BombZone3Trigger").transform;
		}
		if(GameObject.Find("BombZone4Trigger") == null){
            WT4Alive = false;
        }
		else{
			WatchTower4 = GameObject.Find("BombZone4Trigger").transform;
		}
		// Looked up unconditionally, because the centre point is the destination once no tower is
		// chosen.
		PlayerTower = GameObject.Find("CentrePoint").transform;
	}

	void SelectBombingZone () {
	
		// The counter goes up once per successful tower pick; on the call where it equals 20, the
		// bomber switches to charging the centre.
		if(DoomsDayCounter == 20){
			selectWatchTower = 5;
		}
		switch (selectWatchTower){

			case 1: if (WT1Alive){
						SelectedWatchTower = WatchTower1;
						DoomsDayCounter++;
					}

					else{
						// A dead tower picks nothing on this call; the new roll is tried on the
						// next FixedUpdate through MoveBombers.
						selectWatchTower = Random.Range(1,5);
					}
					break;

			case 2: if (WT2Alive){
						SelectedWatchTower = WatchTower2;
						DoomsDayCounter++;
					}

					else{
						selectWatchTower = Random.Range(1,5);
					}
					break;

			case 3: if (WT3Alive){
						SelectedWatchTower = WatchTower3;
						DoomsDayCounter++;
					}

					else{
						selectWatchTower = Random.Range(1,5);
					}
					break;

			case 4: if (WT4Alive){
						SelectedWatchTower = WatchTower4;
						DoomsDayCounter++;
					}

					else{
						selectWatchTower = Random.Range(1,5);
					}
					break;

			case 5: transform.GetComponent<NavMeshAgent>().destination = PlayerTower.position;
					Debug.Log("No WatchTowers Remaining, Begin Player Charge");
					break;
		}
	}

	void MoveBombers () {

		// SelectedWatchTower compares equal to null once its object is destroyed, which sends
		// control back to zone selection.
		if(!AtBombingZone && SelectedWatchTower != null){
			transform.GetComponent<NavMeshAgent>().destination = SelectedWatchTower.position;	
		}
		else{
			SelectBombingZone();
		}
	}

	void BombCountDown () {

		if(Explode){
			// Decremented once per FixedUpdate; from the default 100 at Unity's default 0.02 s
			// fixed step, this takes about 2 seconds.
			ExplosionCountdown--;
		}
		if(ExplosionCountdown <= 0){
			DetonateBombs();
		}
	}

	void DetonateBombs () {

        Debug.Log("Suicide Attack Triggered");

        Vector3 selfPos = transform.position;

        Instantiate(TheBombPrefab, selfPos, transform.rotation);
        // Damage falls off with distance: an enemy 50 units away takes 150 × (1 − 50/100) = 75.
        AreaDamageEnemies(selfPos, 100, 150);

        Destroy(gameObject);
	}

	void InitiateBombing () {

		Explode = true;
	}

	void OnTriggerEnter(Collider collo){

		if(collo.gameObject.tag == "BombingZone"){

			InitiateBombing();
		}
	}

    void AreaDamageEnemies(Vector3 location, float radius, float damage)
    {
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
            // Independent of the HealthHandler branch, each player collider inside the sphere
            // costs a flat 25 through the cached PlayerHealthScript.
            if (hit.tag == "Player")
            {
                PHS.ExplodeDamage(25);
            }
        }
    }
}
