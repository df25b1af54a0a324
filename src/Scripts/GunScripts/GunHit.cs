/*
 * Plain data pairing a damage amount with the raycast hit that caused it.
 */
using UnityEngine;

public class GunHit
{
    public float damage;
    public RaycastHit rayCastHit;
}
