/*
 * Holds a damage amount together with the raycast hit it applies to.
 */
using UnityEngine;

public class MissileHit {

	public float missileDamage;
	public RaycastHit missileRayCastHit;
}
