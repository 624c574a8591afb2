using UnityEngine;

public class OpenMarketCube : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			// Opens the app's store listing each time the player enters.
			Application.OpenURL ("market://details?id=com.CyvoDex.Rolo");
		}
	}
}
