/*
 * Places the player at the red arrow that matches GlobalVariables.entranceNumber. Each frame it
 * pushes the Rigidbody with a force built from input axes and, on handheld devices with no
 * touches, from device tilt. Both are taken relative to the camera's orientation object.
 */
using UnityEngine;

public class Rolo : MonoBehaviour {
	public GameObject MyCamera;
	public float speed;
	public float speedlimit;

	public GameObject redArrow1;
	public GameObject redArrow2;
	public GameObject redArrow3;
	public GameObject buttonPad;
	public GameObject worldCube;
	Vector2 tiltAngle = Vector2.zero;

	Vector3 moveDirection = Vector3.zero;

	// Use this for initialization
	void Start () {
		// Entrance numbers other than 1 to 3 leave the player where the scene placed it.
		switch(GlobalVariables.entranceNumber){
		case 1:
			this.transform.position = redArrow1.transform.position;
			this.transform.eulerAngles = redArrow1.transform.eulerAngles;
			break;
		case 2:
			this.transform.position = redArrow2.transform.position;
			this.transform.eulerAngles = redArrow2.transform.eulerAngles;
			break;
		case 3:
			this.transform.position = redArrow3.transform.position;
			this.transform.eulerAngles = redArrow3.transform.eulerAngles;
			break;
		}
		
		// Entering the spherical woods by entrance 2 starts the world upside down: the world cube
		// turns 180 degrees about the player's forward axis and the button pad is marked pressed.
		if(Application.loadedLevelName == "WoodsSpherical" && GlobalVariables.entranceNumber == 2){
			worldCube.transform.RotateAround (transform.position, transform.forward, 180);
			buttonPad.GetComponent<ButtonPad>().isPressed = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Rigidbody rigbody = GetComponent<Rigidbody>();
		moveDirection = Vector3.zero;


		moveDirection += MyCamera.GetComponent<MyCameraCode>().getOrientation().transform.forward * Input.GetAxis ("Vertical") * speed;
		moveDirection += MyCamera.GetComponent<MyCameraCode>().getOrientation().transform.right * Input.GetAxis ("Horizontal") * speed;
		
		tiltAngle.x = Input.acceleration.y;
		tiltAngle.y = Input.acceleration.x;
		
		// The clamps keep the forward term below, tiltAngle.x + 0.5, within ±0.333. An
		// acceleration.y of -0.5 gives no push, while -0.7 gives -0.2 times speed times 3, a
		// backward push.
		if(tiltAngle.x > -.167f){
			tiltAngle.x = -.167f;
		}
		if(tiltAngle.x < -.833f){
			tiltAngle.x = -.833f;
		}
		
		if(tiltAngle.y > .333f){
			tiltAngle.y = .333f;
		}
		if(tiltAngle.y < -.333f){
			tiltAngle.y = -.333f;
		}
		
		if(Input.touchCount == 0){
			if(SystemInfo.deviceType == DeviceType.Handheld){
				moveDirection += MyCamera.GetComponent<MyCameraCode>().getOrientation().transform.forward * (tiltAngle.x + .5f) * speed * 3;
				moveDirection += MyCamera.GetComponent<MyCameraCode>().getOrientation().transform.right * tiltAngle.y * speed * 3;
			}
		}
		
		rigbody.AddForce(moveDirection * Time.deltaTime);
		
	}
	
	/// <summary>
	/// Returns the force direction from the latest Update, before the deltaTime scaling.
	/// </summary>
	public Vector3 getMovement(){
		return moveDirection;
	}
}
