// The start: an example host that does the engine's part for the scenes, which are not in the first commit.
// It builds the menu and the level in code, steps frames from input lines and prints what the player would see.
// Art is left out: renderers, images and effects are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Layer given to bullets and zones. 1 &lt;&lt; 2 is 4, so Shootable is ~4: every bit set but
	/// bit 2, and a cast with it skips anything on layer 2.
	/// </summary>
	const int IgnoreRaycast = 2;
	const int Shootable = ~(1 << IgnoreRaycast);
	/// <summary>
	/// Filled by BuildMenu and emptied by BuildLevel, so "click Name" only works on the menu, whose
	/// status lists these keys.
	/// </summary>
	static Dictionary<string, Action> clicks = new Dictionary<string, Action>();
	/// <summary>
	/// Null until BuildLevel sets it; Status uses that null to tell the menu from the level.
	/// </summary>
	static HandleUI hud;
	static ScopingScript scope;
	static List<PlantBomb> bombWarnings = new List<PlantBomb>();

	static void Main () {
		// Setup comes first because LoadLevel looks the scene builder up in Engine.Scenes and only
		// logs an error if it is missing.
		Setup();
		Application.LoadLevel("Menu");
		Console.WriteLine(Status());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	public static void Setup () {
		// A fixed seed, so the same input lines draw the same random numbers on every run.
		UnityEngine.Random.InitState(1);
		Engine.Scenes["Menu"] = BuildMenu;
		Engine.Scenes["Level"] = BuildLevel;
	}

	// One input line: "click Button", or "N" or "N: Name, Name, Axis Name=value" to hold those for N frames of 1/60 s.
	public static string Run (string line) {
		// Only the first colon splits, and a line without one holds nothing. "30: Fire1,
		// Horizontal=0.5" gives 30 frames with Fire1 held and the Horizontal axis at 0.5.
		string[] parts = line.Split(':', 2);
		var held = new List<string>();
		var axes = new Dictionary<string, float>();
		foreach (string item in parts.Length > 1 ? parts[1].Split(',') : new string[0]) {
			string[] axis = item.Split('=');
			// An axis needs exactly one = and a number read in the invariant culture, so 0.5
			// parses under any locale; anything else that isn't blank, even "a=b", is held as a
			// name.
			if (axis.Length == 2 && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				axes[axis[0].Trim()] = value;
			else if (item.Trim() != "")
				held.Add(item.Trim());
		}
		int frames = 1;
		if (line.StartsWith("click ") && clicks.TryGetValue(line.Substring(6).Trim(), out Action click))
			click();
		else if (!int.TryParse(parts[0], out frames))
			return "Not understood. Type: click Play, click Exit, N, or N: Name, Name, Axis Name=value";
		// Each line replaces the previous line's inputs, and a button held on both lines reads as
		// pressed down again on this line's first frame.
		Engine.Hold(held, axes);
		// Stops once something quits; a count of zero or less steps no frame and only reports.
		for (int i = 0; i < frames && !Engine.QuitRequested; i++)
			Engine.Step(1 / 60f);
		return Status();
	}

	static string Status () {
		if (Engine.QuitRequested)
			return "Quit";
		if (hud == null)
			return "Menu: " + string.Join(", ", clicks.Keys);
		var shown = new List<string>();
		foreach (Text text in new[] { hud.CurrentWaveText, hud.KillCountText, hud.EnemiesKilledThisWaveText, hud.RemainingThisWaveText, hud.CurrencyText,
				hud.PlayerHealthText, hud.PlayerArmourText, hud.PlayerDamageText, hud.RoundOverText, hud.MissileFireText })
			if (text.enabled && text.text.Trim() != "")
				shown.Add(text.text);
		shown.Add("FOV " + scope.NormalGameplayCamera.fieldOfView + (scope.ScopeImage.enabled ? ", scope" : ", crosshair"));
		if (bombWarnings.Any(warning => warning.WarningArrow.enabled))
			shown.Add("BOMB WARNING ARROWS");
		shown.Add("Player at " + hud.ThePlayer.transform.position);
		return string.Join(" | ", shown);
	}

	static void BuildMenu () {
		LoadGameScript play = new GameObject("Play").AddComponent<LoadGameScript>();
		ExitGameScript exit = new GameObject("Exit").AddComponent<ExitGameScript>();
		clicks["Play"] = () => play.ChangeToScene("Level");
		clicks["Exit"] = exit.OnClick;
	}

	// The player starts at (0, 1, 0) facing north (+z); x is east. The ground is y = 0.
	static void BuildLevel () {
		// With clicks empty, "click Play" is not understood in the level; bombWarnings drops the
		// warnings of an earlier level, whose objects the load has already removed.
		clicks.Clear();
		bombWarnings.Clear();
		// Templates: Prefab takes each one out of the scene, so only its clones run.
		GameObject smoke = Effect("BarrelSmoke", 0.5f), impact = Effect("BulletImpact", 1), explosion = Effect("Explosion", 2), corpse = Effect("DeadSoldier", 3);
		GameObject rubble = Engine.Prefab(new GameObject("TowerRubble"));

		GameObject player = Make("Player", null, 0, 1, 0, "Player");
		// Move never lets y go below the radius, so radius 1 puts the starting height of 1 on the
		// ground.
		player.AddComponent<CharacterController>().radius = 1;
		player.AddComponent<PlayerHealthScript>();
		player.AddComponent<PlayerArmourScript>();
		player.AddComponent<PlayerMoneyScript>();
		player.AddComponent<HideCursor>();
		FPSControl control = player.AddComponent<FPSControl>();
		GameObject camera = Make("MainCamera", player.transform, 0, 0.6f, 0);
		control.MainCam = camera.AddComponent<Camera>();
		ShootPistol rifle = camera.AddComponent<ShootPistol>();
		rifle.damage = 50;
		rifle.fireDelay = 1;
		// Casts made with Shootable pass through enemy bullets and zones on layer 2.
		rifle.layerMask = Shootable;
		rifle.Awp = Make("Awp", camera.transform, 0.3f, -0.3f, 0.5f);
		rifle.Awp.AddComponent<Animation>();
		rifle.GenerateSmokeFrom = Make("Barrel", rifle.Awp.transform, 0, 0, 1);
		rifle.GenerateSmokeFrom.AddComponent<CreateBarrelSmoke>().particlePrefab = smoke;
		scope = control.ScopeScriptSC = camera.AddComponent<ScopingScript>();
		scope.NormalGameplayCamera = control.MainCam;
		scope.Awp = rifle.Awp.AddComponent<MeshRenderer>();
		scope.ScopeImage = Make("ScopeImage").AddComponent<Image>();
		scope.CrosshairImage = Make("Crosshair").AddComponent<Image>();
		HideScope lens = Make("SniperLensTexture", rifle.Awp.transform, 0, 0.1f, 0).AddComponent<HideScope>();
		lens.SC = scope;
		lens.MeshRend = lens.gameObject.AddComponent<MeshRenderer>();
		ShoulderMissiles cannon = Make("ShoulderCannon", camera.transform, 0, -0.6f, 0, "ShoulderCannon").AddComponent<ShoulderMissiles>();
		cannon.layerMask = Shootable;
		// Built in the scene and given its script, then taken out by Prefab below before any frame
		// runs, so the template's own script never starts.
		cannon.missilePrefab = Make("Missile");
		MissileScript missile = cannon.missilePrefab.AddComponent<MissileScript>();
		missile.MissileExplosionEffect = explosion;
		missile.missileExplosionRadius = 10;
		Engine.Prefab(cannon.missilePrefab);

		GameObject ui = Make("UIController");
		hud = ui.AddComponent<HandleUI>();
		hud.KC = ui.AddComponent<KillCounter>();
		hud.ThePlayerGun = camera;
		hud.ThePlayer = player;
		hud.PMS = player.GetComponent<PlayerMoneyScript>();
		hud.KillCountText = Label("KillCountText");
		hud.CurrentWaveText = Label("CurrentWaveText");
		hud.EnemiesKilledThisWaveText = Label("EnemiesKilledThisWaveText");
		hud.RemainingThisWaveText = Label("RemainingThisWaveText");
		hud.RoundOverText = Label("RoundOverText");
		hud.CurrencyText = Label("CurrencyText");
		hud.PlayerHealthText = Label("PlayerHealthText");
		hud.PlayerArmourText = Label("PlayerArmourText");
		hud.PlayerDamageText = Label("PlayerDamageText");
		hud.MissileFireText = Label("MissileFireText");
		// Set but disabled, so Status leaves it out until something enables it.
		hud.MissileFireText.text = "MISSILES LAUNCHED";
		hud.MissileFireText.enabled = false;

		GameObject bullet = Make("EnemyBullet", null, 0, 0, 0, "EnemyBullet");
		bullet.layer = IgnoreRaycast;
		bullet.AddComponent<Collider>().radius = 0.2f;
		bullet.AddComponent<Rigidbody>();
		// The bullet points at itself; Instantiate remaps fields that point into the original, so
		// each clone's BulletObj is that clone.
		bullet.AddComponent<EnemyBulletScript>().BulletObj = bullet;
		bullet.AddComponent<KillMe>().suicideTimer = 10;
		Engine.Prefab(bullet);
		// Enemy templates sit at the origin, 1 unit under the player, but leave the scene before
		// any frame, so no contact between them is ever reported.
		GameObject soldier = Enemy("EnemySoldier", 100, corpse, impact);
		soldier.GetComponent<NavMeshAgent>().speed = 5;
		soldier.AddComponent<EnemyLogic>();
		ShootThePlayer gun = soldier.AddComponent<ShootThePlayer>();
		gun.EnemyBullets = bullet;
		gun.EnemyFireRate = 3;
		gun.Lmask = Shootable;
		// A child, so Prefab and Instantiate take it along with the soldier.
		Make("EnemyFirePoint", soldier.transform, 0, 0.5f, 1.5f);
		soldier.GetComponent<HealthHandler>().HealthSlider = Make("HealthBar", soldier.transform, 0, 2, 0).AddComponent<Slider>();
		GameObject bomber = Enemy("BomberMan", 50, explosion, impact);
		bomber.GetComponent<NavMeshAgent>().speed = 10;
		BombermanScript bombs = bomber.AddComponent<BombermanScript>();
		bombs.TheBombPrefab = explosion;
		bombs.RB = bomber.GetComponent<Rigidbody>();
		bombs.HHp = bomber.GetComponent<HealthHandler>();

		SpawnEnemies spawner = Make("EnemySpawner").AddComponent<SpawnEnemies>();
		spawner.ArrayOfTargetLocations = new[] { Make("SpawnPoint1", null, -15, 1, 70), Make("SpawnPoint2", null, 0, 1, 75), Make("SpawnPoint3", null, 15, 1, 70) };
		spawner.BadGuyPrefab = Engine.Prefab(soldier);
		spawner.BomberEnemyPrefab = Engine.Prefab(bomber);
		spawner.KCC = hud.KC;
		spawner.UIInstance = hud;
		spawner.PlayerCashObj = player;

		Make("CentrePoint", null, 0, 1, 0);
		Zone("PathfindingDelay1", -15, 26, 0.05f);
		Zone("PathfindingDelay2", 0, 30, 0.05f);
		Zone("PathfindingDelay3", 15, 26, 0.05f);
		Zone("PathfindingDelay4", 0, 45, 0.05f);
		for (int i = 1; i <= 4; i++) {
			// For i = 1 to 4, x is −45, −15, 15 and 45: towers 30 apart and 150 north of the
			// start.
			float x = 30 * i - 75;
			GameObject tower = Make("WatchTower" + i, null, x, 3, 150, "Tower");
			tower.AddComponent<Collider>().radius = 3;
			HealthHandler towerHealth = tower.AddComponent<HealthHandler>();
			towerHealth.maxHealth = 400;
			towerHealth.objectToSpawn = rubble;
			// Parented to its tower: the parent setter keeps it at (x, 1, 145), and Engine.Remove
			// takes it away together with the tower.
			Zone("BombZone" + i + "Trigger", x, 145, 2, "BombingZone").transform.parent = tower.transform;
			// 15 units south of its tower with radius 10; its arrows sit at local x −4, 0 and 4,
			// at world height 7 (1 + 6).
			PlantBomb warning = Zone("BombWarning" + i, x, 135, 10).AddComponent<PlantBomb>();
			warning.WarningArrow = Arrow(warning.transform, -4);
			warning.WarningArrow2 = Arrow(warning.transform, 0);
			warning.WarningArrow3 = Arrow(warning.transform, 4);
			bombWarnings.Add(warning);
		}
		// The shops lie 10 units west, east and south of the start with radius 3; with the
		// player's radius 1 they touch only within 4 units, so not at the start.
		Zone("ArmourShop", -10, 0, 3).AddComponent<IncreasePlayerArmour>().PlayerMainObj = player;
		IncreasePlayerDamage damageShop = Zone("DamageShop", 10, 0, 3).AddComponent<IncreasePlayerDamage>();
		damageShop.PlayerObj = camera;
		damageShop.PlayerCashObj = player;
		Zone("HealthShop", 0, -10, 3).AddComponent<IncreasePlayerHealth>().PlayerMainObj = player;
		Zone("Ladder", -10, -10, 2).AddComponent<LadderScript>();
	}

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		// Parent before local position: the parent setter keeps the world position, and setting
		// localPosition after it makes x, y and z relative to the parent.
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	// A trigger on the ground that shots and sight lines pass through.
	static GameObject Zone (string name, float x, float z, float radius, string tag = "Untagged") {
		GameObject zone = Make(name, null, x, 1, z, tag);
		zone.layer = IgnoreRaycast;
		Collider trigger = zone.AddComponent<Collider>();
		trigger.radius = radius;
		trigger.isTrigger = true;
		return zone;
	}

	static GameObject Enemy (string name, float health, GameObject remains, GameObject impact) {
		GameObject enemy = Make(name, null, 0, 0, 0, "EnemyGuy");
		enemy.AddComponent<Collider>().radius = 1;
		enemy.AddComponent<NavMeshAgent>();
		HealthHandler handler = enemy.AddComponent<HealthHandler>();
		handler.maxHealth = health;
		handler.objectToSpawn = remains;
		handler.RigeedBodeh = enemy.AddComponent<Rigidbody>();
		// Kinematic, so Simulate doesn't move it by its velocity; its NavMeshAgent walks it
		// instead.
		handler.RigeedBodeh.isKinematic = true;
		SpawnOnDamage hits = enemy.AddComponent<SpawnOnDamage>();
		hits.objectToSpawn = impact;
		// Remapped by Instantiate to each clone's own handler.
		hits.HP = handler;
		return enemy;
	}

	static GameObject Effect (string name, float lifetime) {
		GameObject effect = new GameObject(name);
		effect.AddComponent<KillMe>().suicideTimer = lifetime;
		return Engine.Prefab(effect);
	}

	static Text Label (string name) {
		return Make(name).AddComponent<Text>();
	}

	static Renderer Arrow (Transform parent, float x) {
		GameObject arrow = Make("WarningArrow", parent, x, 6, 0);
		arrow.AddComponent<RotateArrow>();
		return arrow.AddComponent<MeshRenderer>();
	}
}
