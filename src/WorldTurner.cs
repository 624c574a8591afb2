/*
 * Turns the world map and camera a quarter turn about the player when the player enters this ramp
 * trigger. The roller bug's collider also forwards its hits here, since the method is public. The
 * turn runs over 20 frames while the camera distance is pulled out to 30 and then restored.
 */
using UnityEngine;

public class WorldTurner : MonoBehaviour {
	public GameObject WorldMap; 
	public GameObject MyCamera; 
	public bool upramp;
	private int timer;
	private float cameraDistanceMemory;
	public AudioClip Sound;
	private Collider rolo;

	// Use this for initialization
	void Start () {
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(timer > 0){
			// Timer 20 is the first frame after a trigger, so the camera's current distance is
			// saved before it is overridden.
			if(timer == 20){
				cameraDistanceMemory = MyCamera.GetComponent<MyCameraCode>().distanceZXcurrent();
			}
			timer--;
			if(upramp){
				MyCamera.GetComponent<MyCameraCode>().setdistanceZXdestination(30);
				// Twenty steps of 4.5 degrees make 90, and upramp sets the direction of the turn.
				WorldMap.transform.RotateAround (rolo.transform.position, this.transform.forward, -4.5f);
				MyCamera.transform.RotateAround (rolo.transform.position, this.transform.forward, -4.5f);
			}else{
				MyCamera.GetComponent<MyCameraCode>().setdistanceZXdestination(30);
				WorldMap.transform.RotateAround (rolo.transform.position, this.transform.forward, 4.5f);
				MyCamera.transform.RotateAround (rolo.transform.position, this.transform.forward, 4.5f);
			}
			if(timer == 0){
				// Rounding to whole degrees clears the drift built up over the 20 small rotations.
				WorldMap.transform.eulerAngles = new Vector3 (Mathf.Round(WorldMap.transform.eulerAngles.x), Mathf.Round(WorldMap.transform.eulerAngles.y), Mathf.Round(WorldMap.transform.eulerAngles.z));
				MyCamera.GetComponent<MyCameraCode>().setdistanceZXdestination(cameraDistanceMemory);
			}
		}
		if(timer < 0){
			timer = 0;
		}
	}
	
	public void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			rolo = other;
			this.transform.eulerAngles = new Vector3 (Mathf.Round(this.transform.eulerAngles.x), Mathf.Round(this.transform.eulerAngles.y), Mathf.Round(this.transform.eulerAngles.z));
			if(timer == 0){
				// After rounding, only a ramp with zero x and z angles starts a turn, and only
				// when no turn is already running.
				if(this.transform.eulerAngles.x < 1){		
					if(this.transform.eulerAngles.z < 1){		
						other.GetComponent<AudioSource>().PlayOneShot(Sound);
						other.GetComponent<AudioSource>().pitch = 1;
						timer = 20;
					}
				}
			}
		}
	}
}
