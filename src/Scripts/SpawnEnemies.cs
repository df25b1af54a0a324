/*
 * Runs the wave loop as a five-state machine driven from Update. State 1 rolls the wave's size,
 * bomber count and difficulty. State 2 spawns one enemy per frame, plus a bomber at the same point
 * while bombers remain. State 3 counts live EnemyGuy-tagged objects to derive kills and reports
 * them to KCC until none are left. State 4 banks the kills and zeroes the counters. State 5 shows
 * the end-of-round UI until a ContinueWave press pays a bonus and starts the next wave half a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class SpawnEnemies : MonoBehaviour {

	public int CurrentWave;
	public int TotalKills;

	public int SpawnState;
	public float minSpawnDelay;
	public float maxSpawnDelay;

	public int numberOfEnemiesSpawned;
	public int TotalEnemiesKilled;
	public int EnemiesThisWave;
	public int EnemiesKilledThisWave;
	public int EnemiesRemaining;
	public int EnemyCount;

	public bool StartSpawning;
	public bool SpawningFinished;

	public GameObject[] ArrayOfTargetLocations;
	public GameObject SelectedLocationFromArray;
	private Vector3 ChosenSpawnLocation;

	public int CurrentDifficulty;

	public GameObject BadGuyPrefab;

    public KillCounter KCC;
    public HandleUI UIInstance;

    public bool WaveReset;
    public bool StartNextRound;

    // Bombers
    public GameObject BomberEnemyPrefab;
    public int minBombers = 1;
    public int maxBombers = 4;
    public int BombersToSpawn;
    public int BombersSpawned;

    public GameObject PlayerCashObj;
    private PlayerMoneyScript PMS;
    public int EndOfRoundBonus = 100;

    void Start () {

        PMS = PlayerCashObj.gameObject.GetComponent<PlayerMoneyScript>();

		SpawnState = 1;
		CurrentWave = 1;
		TotalKills = 0;
		CurrentDifficulty = 1;
		
	}

	void Update () {
		SpawningSystem ();
	}

	void SpawningSystem () {

		switch (SpawnState) {

			case 1: SelectWaveStats();
					break;

			case 2: SpawnWave();
					break;

			case 3: DetectEnemiesRemaining();
					CheckIfWaveClear();
					break;

			case 4: ResetWaveStats();
                    // The reset runs once before waiting, so the counters are cleared only one
                    // time per wave.
                    SpawnState = 5;
					break;

            // EndOfRound is called on every frame of the wait.
            case 5: UIInstance.EndOfRound();
                    WaitForReadySignal();
                    break;
		}
	}

	void SelectWaveStats () {
        // Int Random.Range excludes the maximum: the defaults give 1 to 3 bombers, and difficulty
        // 1 or 2.
        BombersToSpawn = Random.Range(minBombers, maxBombers);
        CurrentDifficulty = Random.Range (1,3);
		// Bombers are taken out of the rolled total of 10 to 29; for example, 20 rolled with 3
		// bombers leaves 17.
		EnemiesThisWave = (Random.Range(10,30)) - BombersToSpawn;
        SpawnState = 2;
	}

	void SelectASpawnPoint () {
		SelectedLocationFromArray = ArrayOfTargetLocations[Random.Range(0, ArrayOfTargetLocations.Length)];
	}

	void SpawnWave () {

		if (numberOfEnemiesSpawned < EnemiesThisWave) {

            SelectASpawnPoint();
            ChosenSpawnLocation = SelectedLocationFromArray.gameObject.transform.position;
            Instantiate(BadGuyPrefab, ChosenSpawnLocation, transform.rotation);


            // SPAWN BOMBERS HERE TOGETHER
            if(BombersSpawned < BombersToSpawn){

                Instantiate(BomberEnemyPrefab, ChosenSpawnLocation, transform.rotation);
                BombersSpawned++;
                // Bombers count toward numberOfEnemiesSpawned, so a frame with a bomber adds 2.
                // With EnemiesThisWave at 17 and 3 bombers, three frames reach 6 and eleven more
                // reach 17, which is 14 regular enemies plus 3 bombers.
                numberOfEnemiesSpawned++;
            }
            

            numberOfEnemiesSpawned++;
		}

		else {	

			SpawnState = 3;
		}
	}

	void DetectEnemiesRemaining () {

		GameObject[] EnemyGuys;
		// Anything spawned without the EnemyGuy tag counts as killed as soon as this runs.
		EnemyGuys = GameObject.FindGameObjectsWithTag("EnemyGuy");
		EnemyCount = EnemyGuys.Length;

        // Kills are inferred, not tracked: 17 spawned with 5 tagged objects still alive gives 12
        // kills and 5 remaining.
        int killsThisWave = numberOfEnemiesSpawned - EnemyCount;

        EnemiesKilledThisWave = killsThisWave;
        EnemiesRemaining = numberOfEnemiesSpawned - EnemiesKilledThisWave;


        KCC.SetWaveCount(CurrentWave);

        KCC.SetKillsThisWave(EnemiesKilledThisWave);
        KCC.SetEnemiesRemaining(EnemiesRemaining);
	}

	void CheckIfWaveClear () {

		// True only once no EnemyGuy-tagged object is found.
		if (EnemiesKilledThisWave >= numberOfEnemiesSpawned){

			SpawnState = 4;	
		}
	}

    void ResetWaveStats()
    {
        KCC.IncreaseTotalKills(EnemiesKilledThisWave);

        EnemiesKilledThisWave = 0;
        EnemiesRemaining = 0;
        numberOfEnemiesSpawned = 0;
        BombersSpawned = 0;

        KCC.SetKillsThisWave(EnemiesKilledThisWave);
        KCC.SetEnemiesRemaining(EnemiesRemaining);

        // Cleared so WaitForReadySignal will accept the next ContinueWave press.
        StartNextRound = false;

    }

    void WaitForReadySignal(){

        // StartNextRound blocks repeats while the button is held during the half-second NextWave
        // delay, so the wave counter and the bonus apply once.
        if (Input.GetButton("ContinueWave") && !StartNextRound){

            CurrentWave++;
            StartNextRound = true;
            StartCoroutine("NextWave");
            PMS.GivePlayerCash(EndOfRoundBonus);
        }
    }

	IEnumerator NextWave () {

        yield return new WaitForSeconds(0.5f);
        UIInstance.ClearRoundEnd();
        // Returning to state 1 rolls fresh stats; the spawn and bomber counters were already
        // zeroed in state 4.
        SpawnState = 1; 
	}

	public int ReturnCurrentDifficultyLevel () {
		return CurrentDifficulty;
	}

	public int ReturnTotalKills () {
		return TotalKills;
	}

	public int ReturnCurrentWave () {
		return CurrentWave;
	}

    /// <summary>
    /// Updates this script's own TotalKills, which is separate from the total that KCC accumulates
    /// in ResetWaveStats.
    /// </summary>
    public void IncreaseKillCount () {
        EnemiesKilledThisWave++;
        TotalKills++;
    }
}
