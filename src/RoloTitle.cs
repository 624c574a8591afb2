using UnityEngine;

public class RoloTitle : MonoBehaviour {
	public GameObject VPLogo;
	public GameObject ZenriTro;

	// Use this for initialization
	void Start () {
		// The static flag shows the title and both logo objects only on the first load in a
		// session.
		if(GlobalVariables.titleHasBeenShown){
			Destroy(this.gameObject);
			Destroy(VPLogo.gameObject);
			Destroy(ZenriTro.gameObject);
		}else{
			GlobalVariables.titleHasBeenShown = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
