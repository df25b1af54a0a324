/*
 * Stores wave and kill counters for the HUD. Only the overall kill count accumulates; the wave,
 * kills this wave and enemies remaining are overwritten with whatever the caller passes, and the
 * Return methods read them back.
 */
using UnityEngine;

public class KillCounter : MonoBehaviour {

	public int OverallKillCount;
	public int CurrentWave;
	public int KillsThisWave;
	public int RemainingThisWave;

	public void IncreaseTotalKills(int addToKills){

		OverallKillCount = OverallKillCount + addToKills;
	}

	public void SetWaveCount(int cWave){

		CurrentWave = cWave;
	}

	public void SetKillsThisWave(int KillsThisW){
		KillsThisWave = KillsThisW;
	}

	public void SetEnemiesRemaining(int EnemsRem){
		RemainingThisWave = EnemsRem;
	}

	public int ReturnKillsThisWave(){

		return KillsThisWave;
	}

	public int ReturnOverallKills(){
		return OverallKillCount;
	}

	public int ReturnCurrentWave(){
		return CurrentWave;
		}

	public int ReturnEnemiesStillAlive(){
		return RemainingThisWave;
	}
}
