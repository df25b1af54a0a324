/*
 * Cycles the scope through three zoom levels each time the Fire2 button is pressed, and reapplies
 * the current level every frame. The levels use a field of view of 60, 25 or 5, with the scope
 * overlay, crosshair and weapon mesh toggled to match. FPSControl reads the level to scale mouse
 * sensitivity.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScopingScript : MonoBehaviour {

	public Camera NormalGameplayCamera;

	public Image ScopeImage;
	public Image CrosshairImage;
	public MeshRenderer Awp;

	public int ScopeLevel;
	public string buttonName = "Fire2";

	void Start () {
	
		ScopeLevel = 0;
	}

	void Update () {
	
		PlayerActivateScope ();
		CheckForScopeState ();
	}

	void PlayerActivateScope () {

		if(Input.GetButtonDown(buttonName))

		{
            ScopeLevel++;

		}

        // Wraps 2 back to 0, so presses go 0, 1, 2, 0; any higher value set from outside also
        // resets to 0.
        if (ScopeLevel > 2)
        {
            ScopeLevel = 0;
        }
	}

	void CheckForScopeState () {

		// Applied every frame rather than on change, so the view always matches ScopeLevel; a
		// negative value matches no case and leaves the last view in place.
		switch (ScopeLevel) {

			case 0: ChangeToNormalCamera();
					break;

			case 1: ChangeToZoomedCamera();
					break;

            case 2: ChangeToDoubleZoom();
                    break;
		
			}
	}

	void ChangeToNormalCamera () {

		NormalGameplayCamera.enabled = true;
		ScopeImage.enabled = false;
        CrosshairImage.enabled = true;
		NormalGameplayCamera.fieldOfView = 60; // restore normal fpov
		Awp.enabled = true;
	}

	void ChangeToZoomedCamera () {

		ScopeImage.enabled = true;
        CrosshairImage.enabled = false;
		NormalGameplayCamera.fieldOfView = 25;
		Awp.enabled = false;
	}

    void ChangeToDoubleZoom () {

        ScopeImage.enabled = true;
        CrosshairImage.enabled = false;
        NormalGameplayCamera.fieldOfView = 5;
        Awp.enabled = false;
    }

	public int ReturnCurrentScopeLevel() {

		return ScopeLevel;	
	}
}
