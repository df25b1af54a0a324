/*
 * Sells health upgrades inside this trigger zone. When BuyUpgrade is pressed with at least 10 cash
 * and the cooldown elapsed, it charges 10 and then either refills health or raises the maximum.
 */
using UnityEngine;

public class IncreasePlayerHealth : MonoBehaviour {

	public bool PlayerInHealthUpgradeZone;
	public GameObject PlayerMainObj;
	public int BonusHealthToAdd = 1;
	public float upgradeCooldown = 1; //need to wait 1 second between upgrades

	public float lastUpgrade;

	private PlayerMoneyScript PMS;
	private PlayerHealthScript PHS;


	// Use this for initialization
	void Start () {

		PHS = PlayerMainObj.gameObject.GetComponent<PlayerHealthScript>();
		PMS = PlayerMainObj.gameObject.GetComponent<PlayerMoneyScript>();

	}
	
	// Update is called once per frame
	void Update () {

		CheckPlayerBuying();

	}

	void OnTriggerEnter(Collider coll){

		if(coll.gameObject.tag == "Player"){
			PlayerInHealthUpgradeZone = true;
		}
	}

	void OnTriggerExit(Collider collo){
		if(collo.gameObject.tag == "Player"){
			PlayerInHealthUpgradeZone = false;
		}
	}



	void CheckPlayerBuying(){

		if((Input.GetButtonDown("BuyUpgrade") && PMS.ReturnPlayerCash() >= 10) && Time.time > upgradeCooldown + lastUpgrade && PlayerInHealthUpgradeZone == true){

			BonusHealthToAdd = 10;
			RemoveMoney();
			// Each purchase has only one effect: a wounded player is healed to full, while a
			// player at full health gets +10 max without healing. For example, 100 of 100 becomes
			// 100 of 110, and the next purchase fills it to 110.
			if(PHS.ReturnCurrentPlayerHealth()<PHS.ReturnPlayerMaxHealth()){
				HealThePlayer();
			}else{
				ImproveMaxHP();
			}


			lastUpgrade = Time.time;

		}else{

			BonusHealthToAdd = 0;

		}

	}


	void RemoveMoney(){
		PMS.RemovePlayerCash(BonusHealthToAdd);
	}

	void ImproveMaxHP(){

		PHS.IncreaseMaxHP(BonusHealthToAdd);
	}

	void HealThePlayer(){
		PHS.HealPlayer();
	}
		



}
