/*
 * Drives the on-screen HUD by polling state every frame instead of being told of changes. Wave and
 * kill counts come from KillCounter, cash from PlayerMoneyScript, and damage, health and armour
 * from ShootPistol and the two player scripts cached in Start. The polled values are copied into
 * public fields and then written into the text labels. Other scripts call the remaining methods to
 * set or blank the round-over message and to toggle the missile launch text.
 */
using UnityEngine;

public class HandleUI : MonoBehaviour {

	public GameObject ThePlayerGun;
	public GameObject ThePlayer;
	public GameObject BadGuy;
	
	public SpawnEnemies SpwnEnemies;
	public HealthHandler HealthHandlerScript;
	public KillCounter KC;
	public PlayerMoneyScript PMS;

	public UnityEngine.UI.Text KillCountText;
	public UnityEngine.UI.Text CurrentWaveText;
	public UnityEngine.UI.Text EnemiesKilledThisWaveText;
	public UnityEngine.UI.Text RemainingThisWaveText;
	public UnityEngine.UI.Text RoundOverText;
	public UnityEngine.UI.Text CurrencyText;
	public UnityEngine.UI.Text PlayerHealthText;
	public UnityEngine.UI.Text PlayerArmourText;
	public UnityEngine.UI.Text PlayerDamageText;
	public UnityEngine.UI.Text MissileFireText;


	public int TotalKillCount;
	public int CurrentWave;
	public int EnemiesKilledThisWave;
	public int RemainingThisWave;
	public int CurrentCash;


	public float PlayerHP;
	public float PlayerArmour;
	public float PlayerDMG;

	ShootPistol ShootPistolScript;
	PlayerHealthScript PHS;
	PlayerArmourScript PAS;

	// Use this for initialization
	void Start () {

		// These components are cached once, so the gun and player objects must carry them before
		// the first Update.
		ShootPistolScript = ThePlayerGun.gameObject.GetComponent<ShootPistol>();
		PHS = ThePlayer.gameObject.GetComponent<PlayerHealthScript>();
		PAS = ThePlayer.gameObject.GetComponent<PlayerArmourScript>();

	}
	
	// Update is called once per frame
	void Update () {
	
		UpdateOnScreenUI();
	}

	void UpdateOnScreenUI(){

		TotalKillCount = KC.ReturnOverallKills();
		EnemiesKilledThisWave = KC.ReturnKillsThisWave();
		CurrentWave = KC.ReturnCurrentWave();
		RemainingThisWave = KC.ReturnEnemiesStillAlive();


		KillCountText.text = ("Current Kill Count : "+TotalKillCount);
		CurrentWaveText.text = ("Current Wave       : "+CurrentWave);
		EnemiesKilledThisWaveText.text = ("Enemies Killed This Wave : "+EnemiesKilledThisWave);
		RemainingThisWaveText.text = ("Enemies Alive This Wave  : "+RemainingThisWave);

		CurrentCash = PMS.ReturnPlayerCash();

		CurrencyText.text = "Cash: "+CurrentCash;

		PlayerDMG = ShootPistolScript.ReturnCurrentWeaponDamage();
		PlayerHP = PHS.ReturnCurrentPlayerHealth();
		PlayerArmour = PAS.ReturnCurrentPlayerArmour();

		PlayerHealthText.text = ("Health: "+PlayerHP);
		PlayerArmourText.text = ("Armour: "+PlayerArmour);
		PlayerDamageText.text = ("Damage: "+PlayerDMG);

	}

	/// <summary>
	/// Shows the wave-cleared prompt; ClearRoundEnd overwrites it with a single space.
	/// </summary>
	public void EndOfRound(){
		RoundOverText.text = ("Wave Cleared - Press T To Continue ");
	}

	public void ClearRoundEnd(){
		RoundOverText.text = (" ");
	}

	/// <summary>
	/// ShoulderMissiles enables this text on launch and disables it half a second later through
	/// HideMissileLaunched.
	/// </summary>
	public void DisplayMissileLaunched(){
		MissileFireText.enabled = true;
	}

	public void HideMissileLaunched(){
		MissileFireText.enabled = false;
	}
}
