/*
 * Fires automatically while the button is held, at most once per fireDelay, playing the gun
 * animation and barrel smoke on every shot. A forward sphere cast carries a GunHit holding the
 * current damage to whatever it hits, using the Damage and GetPunted messages. Upgrades add to
 * that damage.
 */
using UnityEngine;

public class ShootPistol : MonoBehaviour
{
	public float lastShot;
	public GameObject Awp;
	public GameObject GenerateSmokeFrom;
	public float fireDelay = 0.1f;
	public float damage = 1;
	public string buttonName = "Fire1";
	public float rayRadius = 1;
	public LayerMask layerMask = -1;
	bool readyToFire = true;


	// Use this for initialization
	void Start ()
	{	

	}
		
	// Update is called once per frame
	void Update ()
	{
		HandleShootingPistol ();
	}

	void HandleShootingPistol ()
	{

		if (Input.GetButton (buttonName) && readyToFire == true && Time.time > fireDelay + lastShot) {

			Awp.gameObject.GetComponent<Animation> ().Play ();
			GenerateSmokeFrom.gameObject.GetComponent<CreateBarrelSmoke> ().MakeMoreSmoke ();

			RaycastHit hit;

			if (Physics.SphereCast (transform.position, rayRadius, transform.forward, out hit, Mathf.Infinity, layerMask)) {
				GunHit gHit = new GunHit ();
				gHit.damage = damage;
				gHit.rayCastHit = hit;
				// DontRequireReceiver lets a shot land on colliders that lack these handlers
				// without raising an error.
				hit.collider.SendMessage ("Damage", gHit, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessage ("GetPunted", gHit, SendMessageOptions.DontRequireReceiver);
			}
				
			lastShot = Time.time;
		}
	}

	public void UpgradeSniperDamage (float dmgIncrease)
	{
		damage = damage + dmgIncrease;
	}

	public float ReturnCurrentWeaponDamage ()
	{
		return damage;
	}

}
