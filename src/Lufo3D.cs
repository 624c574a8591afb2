/*
 * Moves the 3D player ball. Start sets strong downward gravity and places the ball on the red
 * arrow for GlobalVariables.entranceNumber; for WoodsSpherical entrance 2 it also flips the world
 * cube and presses the button pad. Each frame builds moveDirection relative to the camera's
 * flattened orientation, from axes and, on handheld devices with no touch, from tilt. It then
 * turns and tips the model toward that direction and pushes the Rigidbody.
 */
using UnityEngine;

public class Lufo3D : MonoBehaviour
{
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
	void Start ()
	{
		// Physics.gravity is global, so this affects every rigidbody.
		Physics.gravity = new Vector3(0, -1000, 0);
		// Any other entranceNumber, including the default 0, keeps the position the ball has in
		// the scene.
		switch(GlobalVariables.entranceNumber)
		{
			case 1:
			transform.position = redArrow1.transform.position;
			transform.eulerAngles = redArrow1.transform.eulerAngles;
			break;
			
			case 2:
			transform.position = redArrow2.transform.position;
			transform.eulerAngles = redArrow2.transform.eulerAngles;
			break;
			
			case 3:
			transform.position = redArrow3.transform.position;
			transform.eulerAngles = redArrow3.transform.eulerAngles;
			break;
		}
		
		if(Application.loadedLevelName == "WoodsSpherical" && GlobalVariables.entranceNumber == 2)
		{
			// Turns the world half a turn around the player's forward axis, and marks the pad
			// pressed so ButtonPad lowers its glass wall.
			worldCube.transform.RotateAround(transform.position, transform.forward, 180);
			buttonPad.GetComponent<ButtonPad>().isPressed = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Rigidbody rigidbody = GetComponent<Rigidbody>();
		
		moveDirection = Vector3.zero;
		
		// getOrientation drops the camera's x rotation, so forward does not point up or down with
		// the camera's pitch.
		moveDirection += MyCamera.GetComponent<LufoCamera>().getOrientation().transform.forward * Input.GetAxis("Vertical") * speed;
		moveDirection += MyCamera.GetComponent<LufoCamera>().getOrientation().transform.right * Input.GetAxis("Horizontal") * speed;
		
		tiltAngle.x = Input.acceleration.y;
		tiltAngle.y = Input.acceleration.x;
		
		if(tiltAngle.x > - 0.167f)
		{
			tiltAngle.x = -0.167f;
		}
		if(tiltAngle.x < - 0.833f)
		{
			tiltAngle.x = -0.833f;
		}
		
		if(tiltAngle.y > 0.333f)
		{
			tiltAngle.y = 0.333f;
		}
		if(tiltAngle.y < - 0.333f)
		{
			tiltAngle.y = -0.333f;
		}
		
		// Tilt counts only when no finger is on the screen, since LufoCamera uses touch drags to
		// zoom and orbit.
		if(Input.touchCount == 0)
		{
			if(SystemInfo.deviceType == DeviceType.Handheld)
			{
				moveDirection += MyCamera.GetComponent<LufoCamera>().getOrientation().transform.forward * (tiltAngle.x + 0.5f) * speed * 3;
				moveDirection += MyCamera.GetComponent<LufoCamera>().getOrientation().transform.right * tiltAngle.y * speed * 3;
			}
		}
		
		// Looks toward the horizontal move direction but keeps 80% of the previous rotation, which
		// smooths the turn. It then clears x and z and tips about the right axis by magnitude/500
		// degrees.
		Quaternion tempRotation = transform.rotation;
		transform.LookAt(transform.position + new Vector3(moveDirection.x, 0, moveDirection.z));
		transform.rotation = Quaternion.Lerp(transform.rotation, tempRotation, 0.8f);
		transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
		transform.Rotate(Vector3.right, moveDirection.magnitude/500f);
		
		rigidbody.AddForce(moveDirection * Time.deltaTime);
	}
	
	public Vector3 getMovement()
	{
		return moveDirection;
	}
}
