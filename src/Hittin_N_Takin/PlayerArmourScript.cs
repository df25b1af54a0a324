/*
 * Tracks the player's current and maximum armour. Other scripts lower the armour, refill it or
 * raise the cap, and the UI reads both values through the getters.
 */
using UnityEngine;

public class PlayerArmourScript : MonoBehaviour
{
	public float PlayerArmour;
	public float PlayerMaxArmour = 100.0f;

	// Use this for initialization
	void Start ()
	{
		// Armour starts at 25, below the default cap of 100, whatever value the field held before.
		PlayerArmour = 25.0f;
	}

	// Update is called once per frame
	void Update ()
	{

	}


	public void PlayerRemoveArmour (float DamageToDeal)
	{

		PlayerArmour = PlayerArmour - DamageToDeal;
	}

	public void HealArmour ()
	{

		PlayerArmour = PlayerMaxArmour;

	}

	public void IncreaseMaxArmour (float maxArmourInc)
	{

		PlayerMaxArmour += maxArmourInc;

	}

	public void ExplodeDamage (float DamageToReceive)
	{
		PlayerArmour = PlayerArmour - DamageToReceive;
	}

	public float ReturnCurrentPlayerArmour ()
	{
		return PlayerArmour;
	}

	public float ReturnMaxPlayerArmour ()
	{
		return PlayerMaxArmour;
	}
}
