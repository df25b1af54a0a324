/*
 * Sells ShootPistol damage upgrades to a player inside this trigger. The price and the bonus are
 * the same number, derived from the current weapon damage, and the cash comes from the
 * PlayerMoneyScript on PlayerCashObj.
 */
using UnityEngine;

public class IncreasePlayerDamage : MonoBehaviour {

	public bool PlayerInDMGUpgradeZone;
	public GameObject PlayerObj;
	public GameObject PlayerCashObj;
	public int BonusDmgToAdd = 1;
	public float upgradeCooldown = 1; //need to wait 1 second between upgrades

	public float lastUpgrade;

	private PlayerMoneyScript PMS;


	// Use this for initialization
	void Start () {

		PlayerObj.GetComponent<ShootPistol>();
		PMS = PlayerCashObj.gameObject.GetComponent<PlayerMoneyScript>();

	}
	
	// Update is called once per frame
	void Update () {

		CheckPlayerBuying();

	}

	void OnTriggerEnter(Collider coll){
		
		if(coll.gameObject.tag == "Player"){
			PlayerInDMGUpgradeZone = true;
		}
	}

	void OnTriggerExit(Collider collo){
		if(collo.gameObject.tag == "Player"){
			PlayerInDMGUpgradeZone = false;
		}
	}



	void CheckPlayerBuying(){

			if((Input.GetButtonDown("BuyUpgrade") && PMS.ReturnPlayerCash() >= Mathf.RoundToInt(PlayerObj.GetComponent<ShootPistol>().ReturnCurrentWeaponDamage()) - Mathf.RoundToInt(PlayerObj.GetComponent<ShootPistol>().ReturnCurrentWeaponDamage() * 0.9f)) && Time.time > upgradeCooldown + lastUpgrade && PlayerInDMGUpgradeZone == true){

				float currentDmg = PlayerObj.GetComponent<ShootPistol>().ReturnCurrentWeaponDamage() * 0.9f;

				// The bonus is round(d) minus round(0.9d), roughly a tenth of the damage. For
				// example, damage 20 gives 20 - 18 = 2, so 2 cash buys +2 damage; at 22 it gives
				// 22 - 20 = 2.
				BonusDmgToAdd = Mathf.RoundToInt(PlayerObj.GetComponent<ShootPistol>().ReturnCurrentWeaponDamage()) - Mathf.RoundToInt(currentDmg);

				// RemoveMoney must follow the assignment above because it charges BonusDmgToAdd.
				RemoveMoney();
				ApplyDamage ();


			lastUpgrade = Time.time;


		}else{


			BonusDmgToAdd = 0;
		}






	}

	void RemoveMoney(){
		PMS.RemovePlayerCash(BonusDmgToAdd);
	}

	void ApplyDamage(){

		PlayerObj.GetComponent<ShootPistol>().UpgradeSniperDamage(BonusDmgToAdd);

	}

}
