using UnityEngine;

public class PlayerMoneyScript : MonoBehaviour {

	public int PlayerCurrentCash = 1000;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void RemovePlayerCash(int cashToRemove)
	{
		// No balance check, so removing more than is held leaves cash negative.
		PlayerCurrentCash -= cashToRemove;
	}

	public void GivePlayerCash(int cashToGive)
	{
		PlayerCurrentCash += cashToGive;
	}

	public int ReturnPlayerCash(){
		return PlayerCurrentCash;
	}
}
