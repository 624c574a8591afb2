using UnityEngine;

public class RollerBugCollider : MonoBehaviour {
	
	public GameObject hiddenRamp;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Touching the bug turns the world exactly as the hidden ramp would.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			hiddenRamp.GetComponent<WorldTurner>().OnTriggerEnter(other);
		}
	}
}
