/*
 * Sells armour upgrades while the player stands inside this trigger, with the trigger callbacks
 * setting the in-zone flag. Each frame, a BuyUpgrade press with at least 10 cash and the cooldown
 * elapsed charges 10, raises max armour by 10 and refills armour.
 */
using UnityEngine;

public class IncreasePlayerArmour : MonoBehaviour {

	public bool PlayerInArmourUpgradeZone;
	public GameObject PlayerMainObj;
	public int BonusArmourToAdd = 1;
	public float upgradeCooldown = 1; //need to wait 1 second between upgrades

	public float lastUpgrade;

	private PlayerMoneyScript PMS;
	private PlayerArmourScript PAS;


	// Use this for initialization
	void Start () {

		PAS = PlayerMainObj.gameObject.GetComponent<PlayerArmourScript>();
		PMS = PlayerMainObj.gameObject.GetComponent<PlayerMoneyScript>();

	}
	
	// Update is called once per frame
	void Update () {

		CheckPlayerBuying();


	}

	void OnTriggerEnter(Collider coll){
		
		if(coll.gameObject.tag == "Player"){
			PlayerInArmourUpgradeZone = true;
		}
	}

	void OnTriggerExit(Collider collo){
		if(collo.gameObject.tag == "Player"){
			PlayerInArmourUpgradeZone = false;
		}
	}



	void CheckPlayerBuying(){

		if((Input.GetButtonDown("BuyUpgrade") && PMS.ReturnPlayerCash() >= 10) && Time.time > upgradeCooldown + lastUpgrade && PlayerInArmourUpgradeZone == true){

			// This one value is both the price and the cap increase, so it must be set before
			// RemoveMoney runs. For example, 1000 cash and a cap of 100 become 990 cash, a cap of
			// 110 and armour of 110.
			BonusArmourToAdd = 10;
			RemoveMoney();
			ImproveArmour();
			HealArmour();


			lastUpgrade = Time.time;

		}else{

			BonusArmourToAdd = 0;

		}

	}


	void RemoveMoney(){
		PMS.RemovePlayerCash(BonusArmourToAdd);
	}

	void ImproveArmour(){

		PAS.IncreaseMaxArmour(BonusArmourToAdd);
	}

	void HealArmour(){
		PAS.HealArmour();
	}



}
