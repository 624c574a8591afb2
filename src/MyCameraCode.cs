/*
 * Third-person camera that moves through its own CharacterController to trail the player at a
 * target ground distance, zoomed by right stick or vertical swipes and orbited sideways by stick
 * or horizontal swipes. Start places it at the green arrow matching the global entrance number,
 * creates the orientation object and adopts the current distance as the target. Each Update pulls
 * distance and height toward their goals, then re-aims above the player. MainCharacter reads
 * getOrientation to steer its movement.
 */
using UnityEngine;

public class MyCameraCode : MonoBehaviour
{
	public GameObject MyCharacter;
	GameObject orientation;
	float distanceZXdestination;

	public GameObject greenArrow1;
	public GameObject greenArrow2;
	public GameObject greenArrow3;

	private Vector3 movementVector = Vector3.zero;

	// Use this for initialization
	void Start ()
	{
		// return from elsewhere
		switch (GlobalVariables.entranceNumber) {
		// Any other entrance number leaves the camera where the scene placed it.
		case 1:
			transform.position = greenArrow1.transform.position;
			transform.eulerAngles = greenArrow1.transform.eulerAngles;
			break;
		case 2:
			transform.position = greenArrow2.transform.position;
			transform.eulerAngles = greenArrow2.transform.eulerAngles;
			break;
		case 3:
			transform.position = greenArrow3.transform.position;
			transform.eulerAngles = greenArrow3.transform.eulerAngles;
			break;
		}

		orientation = new GameObject ();

		distanceZXdestination = distanceZXcurrent ();

		lookAtPlayer ();
	}

	public void lookAtPlayer ()
	{
		transform.LookAt (new Vector3 (MyCharacter.transform.position.x, MyCharacter.transform.position.y + 5, MyCharacter.transform.position.z));
	}

	public float distanceZXcurrent ()
	{
		return Vector3.Distance (new Vector3 (MyCharacter.transform.position.x, 0f, MyCharacter.transform.position.z),
		                         new Vector3 (transform.position.x, 0f, transform.position.z));
	}

	public void setdistanceZXdestination (float newValue)
	{
		distanceZXdestination = newValue;
	}

	public GameObject getOrientation ()
	{
		// Pitch is zeroed so forward tilts no further up or down than the roll allows, and it is
		// refreshed on every call.
		orientation.transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, transform.localEulerAngles.z);

		return orientation;
	}

	// Update is called once per frame
	void Update ()
	{
		CharacterController controller = GetComponent<CharacterController> ();

		movementVector = Vector3.zero;

		// not too far away
		if (Vector3.Distance(transform.position, MyCharacter.transform.position) > distanceZXdestination * 1.6f) {
			// Snaps onto the player when the full 3D gap exceeds 1.6 times the target, so with a
			// target of 40 this happens beyond 64.
			transform.position = MyCharacter.transform.position;
		}

		// joystick zoom
		distanceZXdestination += (Input.GetAxis ("VerticalRightStick") * 2);

		// swipe zoom
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Moved) {
				distanceZXdestination += -Input.GetTouch(0).deltaPosition.y * 0.3f;
			}
		}

		// get distance closer
		movementVector -= (getOrientation().transform.forward * (distanceZXdestination - distanceZXcurrent ()) / 0.05f);

		// cap distance
		if (distanceZXdestination < 10) {
			// The 10 to 80 clamp runs after the pull above, so that pull uses this frame's
			// unclamped target.
			distanceZXdestination = 10;
		}
		if (distanceZXdestination > 80) {
			distanceZXdestination = 80;
		}

		// get height closer
		movementVector.y += ((MyCharacter.transform.position.y
		                      + Mathf.Pow (distanceZXcurrent (), 2f) / 75.0f - transform.position.y) / 0.05f);

		// joystick right
		movementVector += transform.right * Input.GetAxis("HorizontalRightStick") * 5 * distanceZXcurrent ();

		// swipe right

		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Moved) {
				movementVector += transform.right * Input.GetTouch(0).deltaPosition.x * 0.4f * distanceZXcurrent ();
			}
		}

		controller.Move (movementVector * Time.deltaTime);

		// look at character each frame
		lookAtPlayer ();
	}
}
