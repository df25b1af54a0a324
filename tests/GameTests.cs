/*
 * Plays whole-game flows on the loaded level: the menu buttons, enemy waves and their HUD texts,
 * the three shops, the scope's zoom steps, the bomb-zone arrows, and cursor and effect cleanup.
 * Each test advances play with Play lines and checks component fields and HUD strings, matching
 * the strings character for character, spacing included. The shop tests start from 1000 cash and
 * use three fixed positions: (-10, 1, 0) sells armour for 10, (10, 1, 0) sells damage for 5, and
 * (0, 1, -10) sells health for 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : LevelTest {

	[Fact]
	public void MenuPlayLoadsTheLevelAndExitQuits () {
		Application.LoadLevel("Menu");
		// A direct call with an unknown scene name must leave the menu in place.
		Find<LoadGameScript>("Play").ChangeToScene("Nowhere");
		Assert.NotNull(GameObject.Find("Play"));
		// Clicking Play must load the level, whose output begins with the wave text, and remove
		// both menu buttons.
		Assert.StartsWith("Current Wave", Play("click Play"));
		Assert.Null(GameObject.Find("Play"));
		Assert.Null(GameObject.Find("Exit"));
		Application.LoadLevel("Menu");
		Assert.Equal("Quit", Play("click Exit"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void WaveSpawnsAtItsPointsShowsOnTheHudAndGoesOnWhenCleared () {
		HandleUI hud = Find<HandleUI>("UIController");
		Play("3");
		// Every enemy appears within one unit of one of the spawner's target locations.
		Assert.All(GameObject.FindGameObjectsWithTag("EnemyGuy"), enemy =>
			Assert.Contains(Spawner.ArrayOfTargetLocations, point => Vector3.Distance(point.transform.position, enemy.transform.position) < 1));
		Play("40");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("EnemyGuy");
		Assert.Contains(enemies, enemy => enemy.name == "BomberMan(Clone)");
		Assert.Contains(enemies, enemy => enemy.name == "EnemySoldier(Clone)");
		Assert.Equal("Current Wave       : 1", hud.CurrentWaveText.text);
		Assert.Equal("Enemies Alive This Wave  : " + enemies.Length, hud.RemainingThisWaveText.text);
		// Destroying one enemy must raise the kill count on the HUD to 1 three steps later.
		Object.Destroy(enemies[0]);
		Play("3");
		Assert.Equal("Enemies Killed This Wave : 1", hud.EnemiesKilledThisWaveText.text);
		foreach (GameObject enemy in enemies)
			Object.Destroy(enemy);
		Play("5");
		Assert.Equal("Wave Cleared - Press T To Continue ", hud.RoundOverText.text);
		// After every enemy is destroyed, the kill count equals the number of enemies.
		Assert.Equal("Current Kill Count : " + enemies.Length, hud.KillCountText.text);
		Play("1: ContinueWave");
		Assert.Equal(2, Spawner.CurrentWave);
		// Continuing the wave moves to wave 2 and raises cash from 1000 to 1100. The round-over
		// text stays until 80 steps pass.
		Assert.Equal(1100, Player.GetComponent<PlayerMoneyScript>().PlayerCurrentCash);
		Assert.Equal("Wave Cleared - Press T To Continue ", hud.RoundOverText.text);
		Play("80");
		Assert.Equal(" ", hud.RoundOverText.text);
		Assert.Equal("Current Wave       : 2", hud.CurrentWaveText.text);
	}

	[Fact]
	public void ShopsSellArmourDamageAndHealthForCash () {
		Spawner.enabled = false;
		PlayerMoneyScript cash = Player.GetComponent<PlayerMoneyScript>();
		PlayerArmourScript armour = Player.GetComponent<PlayerArmourScript>();
		PlayerHealthScript health = Player.GetComponent<PlayerHealthScript>();
		Play("70");
		Player.transform.position = new Vector3(-10, 1, 0);
		Play("5: BuyUpgrade");
		Assert.Equal(110, armour.PlayerMaxArmour);
		Assert.Equal(110, armour.PlayerArmour);
		Player.transform.position = new Vector3(10, 1, 0);
		Play("5: BuyUpgrade");
		Assert.Equal(55, Find<ShootPistol>("MainCamera").damage);
		Player.transform.position = new Vector3(0, 1, -10);
		// At 40 health the first health purchase only refills to 100. A second one after the wait
		// raises the maximum to 110.
		health.PlayerHealth = 40;
		Play("5: BuyUpgrade");
		Assert.Equal(100, health.PlayerHealth);
		Assert.Equal(100, health.PlayerMaxHealth);
		Play("70");
		Play("5: BuyUpgrade");
		Assert.Equal(110, health.PlayerMaxHealth);
		// Four purchases cost 10 + 5 + 10 + 10, leaving 965.
		Assert.Equal(1000 - 10 - 5 - 10 - 10, cash.PlayerCurrentCash);
	}

	[Fact]
	public void ShopsSellNothingOutsideTheZoneWithinTheCooldownOrBelowThePrice () {
		Spawner.enabled = false;
		PlayerMoneyScript cash = Player.GetComponent<PlayerMoneyScript>();
		PlayerArmourScript armour = Player.GetComponent<PlayerArmourScript>();
		Play("70");
		// Buying at the start position, outside every zone, does nothing. Of the two armour
		// purchases that follow in quick succession, only the first succeeds, leaving 990.
		Play("5: BuyUpgrade");
		Player.transform.position = new Vector3(-10, 1, 0);
		Play("5: BuyUpgrade");
		Play("5: BuyUpgrade");
		Assert.Equal(110, armour.PlayerMaxArmour);
		Assert.Equal(990, cash.PlayerCurrentCash);
		Player.transform.position = new Vector3(0, 1, 0);
		Play("70");
		Play("5: BuyUpgrade");
		Player.transform.position = new Vector3(-10, 1, 0);
		// With 9 cash, both the armour and the health purchase at 10 must be refused, and with 4
		// cash so must the damage purchase at 5.
		cash.PlayerCurrentCash = 9;
		Play("5: BuyUpgrade");
		Player.transform.position = new Vector3(0, 1, -10);
		Play("5: BuyUpgrade");
		Assert.Equal(110, armour.PlayerMaxArmour);
		Assert.Equal(100, Player.GetComponent<PlayerHealthScript>().PlayerMaxHealth);
		Assert.Equal(9, cash.PlayerCurrentCash);
		Player.transform.position = new Vector3(10, 1, 0);
		cash.PlayerCurrentCash = 4;
		Play("5: BuyUpgrade");
		Assert.Equal(50, Find<ShootPistol>("MainCamera").damage);
		Assert.Equal(4, cash.PlayerCurrentCash);
	}

	[Fact]
	public void Fire2StepsTheScopeThroughTwoZoomsAndBack () {
		ScopingScript scope = Find<ScopingScript>("MainCamera");
		MeshRenderer lens = Find<MeshRenderer>("SniperLensTexture");
		// Three presses step the field of view from 25 to 5 and back to 60. The scope image shows
		// only while zoomed, and the crosshair, rifle and lens show only when it is not.
		foreach (var (fieldOfView, scoped) in new[] { (25f, true), (5f, true), (60f, false) }) {
			Play("1: Fire2");
			Assert.Equal(fieldOfView, scope.NormalGameplayCamera.fieldOfView);
			Assert.Equal(scoped, scope.ScopeImage.enabled);
			Assert.Equal(!scoped, scope.CrosshairImage.enabled);
			Assert.Equal(!scoped, scope.Awp.enabled);
			Assert.Equal(!scoped, lens.enabled);
		}
	}

	[Fact]
	public void BomberInAPlantBombZoneShowsItsSpinningArrowsForThreeSeconds () {
		Spawner.enabled = false;
		// The bomber spawns in the first warning zone and the soldier in the fourth, so only the
		// bomber's zone shows its arrows.
		PlantBomb bomberZone = Find<PlantBomb>("BombWarning1"), soldierZone = Find<PlantBomb>("BombWarning4");
		Spawn(Spawner.BomberEnemyPrefab, -45, 135);
		Spawn(Spawner.BadGuyPrefab, 45, 135);
		Quaternion turned = bomberZone.WarningArrow.transform.rotation;
		Play("60");
		Assert.True(bomberZone.WarningArrow.enabled && bomberZone.WarningArrow2.enabled && bomberZone.WarningArrow3.enabled);
		Assert.False(soldierZone.WarningArrow.enabled || soldierZone.WarningArrow2.enabled || soldierZone.WarningArrow3.enabled);
		// Over 60 steps the first arrow turns about 5 degrees. By 200 steps all three arrows are
		// hidden.
		Assert.Equal(5, Quaternion.Angle(turned, bomberZone.WarningArrow.transform.rotation), 1);
		Play("140");
		Assert.False(bomberZone.WarningArrow.enabled || bomberZone.WarningArrow2.enabled || bomberZone.WarningArrow3.enabled);
	}

	[Fact]
	public void CursorIsHiddenAndLockedAndEffectsRemoveThemselves () {
		// Firing must hide the cursor again and lock it.
		Cursor.visible = true;
		Play("70");
		Play("1: Fire1");
		Assert.False(Cursor.visible);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// The barrel smoke is still present 26 steps after the shot began and gone by 33.
		Play("25");
		Assert.NotNull(GameObject.Find("BarrelSmoke(Clone)"));
		Play("7");
		Assert.Null(GameObject.Find("BarrelSmoke(Clone)"));
	}
}
