/*
 * Shows three warning arrow renderers for three seconds whenever a spawned bomber enters this
 * object's trigger. One flag drives their visibility, and it is reapplied every frame.
 */
using UnityEngine;
using System.Collections;

public class PlantBomb : MonoBehaviour {

	public bool WarnPlayer;
	public Renderer WarningArrow;
	public Renderer WarningArrow2;
	public Renderer WarningArrow3;

	void Start () {
	
		WarningArrow.enabled = false;
	}

	void Update () {

		WarnPlayerAboutBomb();
		HidePlayerWarnings();
	}

	void OnTriggerEnter (Collider Collo) {

		// Unity names prefab instances with a "(Clone)" suffix, so this matches spawned copies of
		// the BomberMan prefab.
		if (Collo.gameObject.name == "BomberMan(Clone)")
		{
			WarnPlayer = true;
			StartCoroutine("HideArrows");
		}	
	}

	IEnumerator HideArrows() {

		yield return new WaitForSeconds (3);
		WarnPlayer = false;
	}

	void WarnPlayerAboutBomb() {

		if(WarnPlayer){
			WarningArrow.enabled = true;
			WarningArrow2.enabled = true;
			WarningArrow3.enabled = true;
		}
	}

	void HidePlayerWarnings () {
	
		if(!WarnPlayer){
			WarningArrow.enabled = false;
			WarningArrow2.enabled = false;
			WarningArrow3.enabled = false;
		}
	}

}
