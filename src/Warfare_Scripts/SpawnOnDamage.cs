/*
 * Answers ShootPistol's Damage and GetPunted messages by spawning an object facing out of the hit
 * surface and forwarding both to HP.
 */
using UnityEngine;

public class SpawnOnDamage : MonoBehaviour
{

	public GameObject objectToSpawn;
	public HealthHandler HP;

	void Damage (GunHit gunHit)
	{

		Instantiate (objectToSpawn, gunHit.rayCastHit.point, Quaternion.LookRotation (gunHit.rayCastHit.normal));

		HP.TakeHits (gunHit.damage);

	}

	void GetPunted (GunHit gunHit)
	{		

		HP.SendTargetFlying (gunHit);

	}


}
