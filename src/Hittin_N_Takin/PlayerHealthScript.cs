/*
 * Tracks player health against a maximum that can be raised. Enemy bullet collisions and
 * explosions lower it, the health upgrade zone refills it or raises the cap, and the UI polls the
 * getters.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour
{
	public float PlayerHealth;
	public float PlayerMaxHealth = 100.0f;

	// Use this for initialization
	void Start ()
	{
		PlayerHealth = PlayerMaxHealth;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnCollisionEnter (Collision coll)
	{

		if (coll.collider.tag == "EnemyBullet") {
			Debug.Log ("Hit");
			// Each collision with a collider tagged EnemyBullet costs a flat 1 health, and nothing
			// clamps health at zero.
			PlayerHealth = PlayerHealth - 1;
		}
	}

	public void HealPlayer ()
	{

		PlayerHealth = PlayerMaxHealth;

	}
		
	public void IncreaseMaxHP (float maxHPInc)
	{

		PlayerMaxHealth += maxHPInc;

	}

	public void PlayerTakeDamage (float DamageToDeal)
	{

		PlayerHealth = PlayerHealth - DamageToDeal;
	}


	public void ExplodeDamage (float DamageToReceive)
	{
		PlayerHealth = PlayerHealth - DamageToReceive;
	}


	public float ReturnCurrentPlayerHealth ()
	{
		return PlayerHealth;
	}

	public float ReturnPlayerMaxHealth ()
	{
		return PlayerMaxHealth;
	}
		
}
