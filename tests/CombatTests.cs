/*
 * Drives combat scenarios on the loaded level through Play input lines and checks the resulting
 * state of soldiers, bombers, missiles, the player and the HUD. Each test places enemies with
 * Spawn at chosen x and z, often turns off their NavMeshAgent so they hold position, then advances
 * play and asserts on health values, spawned effect objects found by their clone names, and
 * transforms. The tests rely on destroyed objects comparing equal to null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : LevelTest {

	/// <summary>
	/// The spawner is switched off so that only the enemies each test spawns take part.
	/// </summary>
	public CombatTests () {
		Spawner.enabled = false;
	}

	[Fact]
	public void RifleShotHurtsAndPushesTheSoldierItHitsAndKillsItAtNoHealth () {
		GameObject soldier = Spawn(Spawner.BadGuyPrefab, 0, 20);
		soldier.GetComponent<NavMeshAgent>().enabled = false;
		HealthHandler health = soldier.GetComponent<HealthHandler>();
		// Play("70") passes time with no input before the first shot, and the same wait comes
		// before every later volley.
		Play("70");
		Play("1: Fire1");
		Assert.True(Find<Animation>("Awp").isPlaying);
		Assert.NotNull(GameObject.Find("BarrelSmoke(Clone)"));
		// With precision 3 the impact must sit 1.000 units from the soldier's origin, rounded to
		// three decimals.
		Assert.Equal(1, Vector3.Distance(GameObject.Find("BulletImpact(Clone)").transform.position, soldier.transform.position), 3);
		// One hit takes the soldier to 50, and the third shot below ends at zero.
		Assert.Equal(50, health.HealthRemaining);
		Assert.True(soldier.GetComponent<Rigidbody>().velocity.z > 0);
		Play("30: Fire1");
		// A shot 30 steps after the first must not hurt, but one 40 steps later must.
		Assert.Equal(50, health.HealthRemaining);
		Play("40: Fire1");
		Assert.True(soldier == null);
		Assert.NotNull(GameObject.Find("DeadSoldier(Clone)"));
		// Turned 180 degrees the rifle points away from everything, so it still smokes but leaves
		// no impact.
		Player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Play("70");
		Play("1: Fire1");
		Assert.NotNull(GameObject.Find("BarrelSmoke(Clone)"));
		Assert.Null(GameObject.Find("BulletImpact(Clone)"));
	}

	[Fact]
	public void MissilesHomeOnTheEnemyAimedAtAndHurtEnemiesNearTheBlast () {
		GameObject target = Spawn(Spawner.BadGuyPrefab, 0, 20), near = Spawn(Spawner.BadGuyPrefab, 25, 20), far = Spawn(Spawner.BadGuyPrefab, 0, -40);
		foreach (GameObject soldier in new[] { target, near, far })
			soldier.GetComponent<NavMeshAgent>().enabled = false;
		HandleUI hud = Find<HandleUI>("UIController");
		Play("70");
		Play("1: FireMissile");
		Assert.True(hud.MissileFireText.enabled);
		// One FireMissile yields five missile objects at once, found among untagged objects by
		// name.
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Untagged").Count(obj => obj.name == "Missile(Clone)"));
		Play("35");
		Assert.False(hud.MissileFireText.enabled);
		Assert.True(target == null);
		// The neighbour 25 units from the target is hurt but not killed, while the soldier 60
		// units away keeps full health.
		Assert.InRange(near.GetComponent<HealthHandler>().HealthRemaining, 1, 99);
		Assert.Equal(100, far.GetComponent<HealthHandler>().HealthRemaining);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), obj => obj.name == "Missile(Clone)");
		// After the target dies the player faces a new heading, where a volley must produce no
		// missiles and no fire text.
		Player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Play("70");
		Play("1: FireMissile");
		Assert.False(hud.MissileFireText.enabled);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), obj => obj.name == "Missile(Clone)");
	}

	[Fact]
	public void SoldierWalksToItsDelayPointStopsAndShootsThePlayerInSight () {
		GameObject soldier = Spawn(Spawner.BadGuyPrefab, 0, 60);
		EnemyLogic logic = soldier.GetComponent<EnemyLogic>();
		PlayerHealthScript health = Player.GetComponent<PlayerHealthScript>();
		Play("600");
		Assert.True(logic.InCombatZone);
		Vector3 stop = soldier.transform.position;
		// The soldier is taken to have stopped within 2 units of its delay point.
		Assert.True(Vector3.Distance(stop, logic.DelayPoint.position) < 2);
		Play("60");
		Assert.Equal(stop, soldier.transform.position);
		// A dot product above 0.99 means the soldier faces the player to within about 8 degrees.
		Assert.True(Vector3.Dot(soldier.transform.forward, (Player.transform.position - stop).normalized) > 0.99f);
		// The enemy bullet nearest the player is followed step by step until it is gone, and
		// exactly one point of health must be lost.
		GameObject bullet = GameObject.FindGameObjectsWithTag("EnemyBullet").OrderBy(b => Vector3.Distance(b.transform.position, Player.transform.position)).First();
		float before = health.PlayerHealth;
		while (bullet != null)
			Play("1");
		Assert.Equal(before - 1, health.PlayerHealth);
	}

	[Fact]
	public void SoldierHoldsFireWithoutALineOfSight () {
		// The wall, tagged Walls with radius 3 at z 10, lies on the z axis between the soldier at
		// z 30 and the origin.
		GameObject wall = new GameObject("Wall");
		wall.tag = "Walls";
		wall.transform.position = new Vector3(0, 1, 10);
		wall.AddComponent<Collider>().radius = 3;
		Spawn(Spawner.BadGuyPrefab, 0, 30).GetComponent<NavMeshAgent>().enabled = false;
		Play("300");
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyBullet"));
	}

	[Fact]
	public void BomberBlowsUpAtALiveWatchTowerAndHurtsWhatIsNear () {
		// The player stands 20 units from the bomber's spawn so that its blast reaches them and
		// takes 25 health.
		Player.transform.position = new Vector3(0, 1, 100);
		GameObject bomber = Spawn(Spawner.BomberEnemyPrefab, 0, 120);
		HealthHandler[] towers = Enumerable.Range(1, 4).Select(i => Find<HealthHandler>("WatchTower" + i)).ToArray();
		Play("1");
		// The tower chosen after one step must end up the most damaged, although every tower takes
		// some damage.
		HealthHandler chosen = bomber.GetComponent<BombermanScript>().SelectedWatchTower.parent.GetComponent<HealthHandler>();
		Play("480");
		Assert.True(bomber == null);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Equal(75, Player.GetComponent<PlayerHealthScript>().PlayerHealth);
		Assert.All(towers, tower => Assert.True(tower.HealthRemaining < tower.maxHealth));
		Assert.Same(chosen, towers.OrderBy(tower => tower.HealthRemaining).First());
		// With the first three towers destroyed, only WatchTower4 is left, so the next bomber must
		// choose its trigger.
		Object.Destroy(towers[0].gameObject);
		Object.Destroy(towers[1].gameObject);
		Object.Destroy(towers[2].gameObject);
		Play("1");
		bomber = Spawn(Spawner.BomberEnemyPrefab, 0, 120);
		Play("30");
		Assert.Equal("BombZone4Trigger", bomber.GetComponent<BombermanScript>().SelectedWatchTower.gameObject.name);
	}

	[Fact]
	public void PlayerWalksSprintsJumpsAndLooksAround () {
		FPSControl control = Player.GetComponent<FPSControl>();
		Transform player = Player.transform, camera = control.MainCam.transform;
		// Sixty steps forward cover 10 units. A 30-step Mouse X turn then points the player along
		// x, and sprinting doubles MoveSpeed to 20, so x passes 28.
		Play("60: Vertical=1");
		Assert.Equal(10, player.position.z, 1);
		Play("30: Mouse X=1");
		Play("60: Vertical=1");
		Assert.Equal(10, player.position.x, 1);
		Play("60: Sprint, Vertical=1");
		Assert.Equal(20, control.MoveSpeed);
		Assert.True(player.position.x > 28);
		Play("60");
		Play("10: Jump");
		Assert.True(player.position.y > 2);
		// After landing back at height 1, 120 steps of Mouse Y pitch the camera straight up.
		Play("120: Mouse Y=1");
		Assert.Equal(1, player.position.y);
		Assert.Equal(1, camera.forward.y, 3);
		// Placed at height 11, the player may fall less than 0.1 in one step.
		player.position = new Vector3(player.position.x, 11, player.position.z);
		Play("1");
		Assert.True(player.position.y > 10.9f);
		// Each Fire2 press changes mouse sensitivity, first to 1.5 and then to 0.5.
		Play("2: Fire2");
		Assert.Equal(1.5f, control.mouseSensitivity);
		Play("2: Fire2");
		Assert.Equal(0.5f, control.mouseSensitivity);
	}

	[Fact]
	public void WLiftsThePlayerOnlyInsideTheLadderTrigger () {
		// FPSControl is disabled so that W alone cannot move the player. The lift of 2.5, from 1
		// to 3.5, comes only at (-10, 1, -10).
		Player.GetComponent<FPSControl>().enabled = false;
		Play("60: W");
		Assert.Equal(1, Player.transform.position.y);
		Player.transform.position = new Vector3(-10, 1, -10);
		Play("30: W");
		Assert.Equal(3.5, Player.transform.position.y, 3);
	}
}
