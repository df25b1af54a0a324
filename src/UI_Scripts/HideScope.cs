using UnityEngine;

public class HideScope : MonoBehaviour {
	public GameObject ScopeLens;
	public ScopingScript SC;
	public MeshRenderer MeshRend;

	// Use this for initialization
	void Start () {
		ScopeLens = GameObject.Find ("SniperLensTexture");
		ScopeLens.gameObject.GetComponent<ScopingScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The lens mesh shows only at scope level zero and hides at any other level.
		if (SC.ReturnCurrentScopeLevel () == 0) {

			MeshRend.enabled = true;

		} else {
			MeshRend.enabled = false;
		}


	}
}
