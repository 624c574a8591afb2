using UnityEngine;

public class CameraZoomTunnelCube : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			// The player must carry a Rolo whose MyCamera holds a MyCameraCode; 35 is the new zoom
			// target.
			other.GetComponent<Rolo>().MyCamera.GetComponent<MyCameraCode>().setdistanceZXdestination(35);
		}
	}
}
