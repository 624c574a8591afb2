using UnityEngine;

public class MakeInvisible : MonoBehaviour
{
	public bool invisible;

	// Use this for initialization
	void Start ()
	{
		// Checked only at start; changing the flag later has no effect.
		if (invisible) {
			renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
