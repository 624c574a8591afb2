using UnityEngine;

public class LufoCamera : MonoBehaviour
{
	public GameObject MyCharacter;
	GameObject orientation;
	float distanceZXdestination;
	
	public GameObject greenArrow1;
	public GameObject greenArrow2;
	public GameObject greenArrow3;
	
	Vector3 movementVector = Vector3.zero;	//To keep track of which direction the camera moves this frame
	
	// Use this for initialization
	void Start ()
	{
		// Placed before distanceZXdestination is read, so the starting zoom equals the distance at
		// the spawn arrow.
		switch(GlobalVariables.entranceNumber)
		{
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
		
		orientation = new GameObject();
		distanceZXdestination = distanceZXcurrent();
		
		lookAtPlayer();
	}
	
	//Makes the camera face the player (it is in quotation marks because it doesn't actually face the player, it faces a point just above
	// the player, as it should, since that seems to be the place that the player wants to look)
	public void lookAtPlayer()
	{
		// Aims two units above the character's origin.
		transform.LookAt(new Vector3(MyCharacter.transform.position.x, MyCharacter.transform.position.y+2, MyCharacter.transform.position.z));
	}
	
	//This function returns the distance between the camera and the character in X and Z (Side view)
	public float distanceZXcurrent()
	{
		return Vector3.Distance(new Vector3(MyCharacter.transform.position.x, 0, MyCharacter.transform.position.z), new Vector3(transform.position.x, 0, transform.position.z));
	}
	
	/// <summary>
	/// Not clamped here; Update clamps to 30..200 after using the value once.
	/// </summary>
	public void setdistanceZXdestination(float newValue)
	{
		distanceZXdestination = newValue;
	}
	
	//This function returns a GameObject that is at the camera's position, but doesn't rotate along the x or z axes
	public GameObject getOrientation()
	{
		orientation.transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);	//Make it face the same direction
		return orientation;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Same approach as DemoCamera: errors divided by 0.05 are closed in about 0.05 s. Target
		// height is y - 10 + d²/150, so at 60 units away the camera sits 14 above the character,
		// and at 30 units it sits 4 below.
		CharacterController myController = GetComponent<CharacterController>();	//Store the CharacterController component

		movementVector = Vector3.zero;	//Eliminate any current movement
		
		//In case the camera is ever too far away from the player
		if(Vector3.Distance(transform.position, MyCharacter.transform.position) > distanceZXdestination * 2)
		{
			// Beyond twice the target distance (over 200 at zoom 100) it snaps onto the character,
			// and the forward term pushes it back out.
			transform.position = MyCharacter.transform.position;
		}
		
		//Right Stick Vertical for Aiming (Zooming in and out)
		distanceZXdestination += Input.GetAxis("VerticalRightStick") * 4;
		// Dragging the first touch up zooms in at 0.6 units per pixel; dragging down zooms out.
		if(Input.touchCount > 0)
		{
			Touch myTouch = Input.GetTouch(0);
			if(myTouch.phase == TouchPhase.Moved)
			{
				distanceZXdestination += -Input.GetTouch(0).deltaPosition.y * 0.6f;
			}
		}
		
		//Make the camera move so that it will be in position next frame
		movementVector -= getOrientation().transform.forward * (distanceZXdestination - distanceZXcurrent())/0.05f;
		
		//Make sure that the camera does not zoom in beyond a certain point (to prevent colliding with the character)
		if(distanceZXdestination < 30)
		{
			// Clamped after the movement step, so a frame may aim outside 30..200 once.
			distanceZXdestination = 30;
		}
		
		//Make sure that the camera does not zoom out beyond a certain point
		if(distanceZXdestination > 200)
		{
			distanceZXdestination = 200;
		}
		
		//Make the camera move as necessary in the Y axis
		movementVector.y += (MyCharacter.transform.position.y - 10 + Mathf.Pow(distanceZXcurrent(), 2)/150 - transform.position.y)/0.05f;
		
		//Right Stick Horizontal for Aiming (Orbiting around the player)
		movementVector += transform.right  * Input.GetAxis("HorizontalRightStick") * 5 * distanceZXcurrent();
		// Sideways speed is multiplied by the current distance, so the orbit's angular rate stays
		// similar at any zoom.
		if(Input.touchCount > 0)
		{
			Touch myTouch = Input.GetTouch(0);
			if(myTouch.phase == TouchPhase.Moved)
			{
				movementVector += transform.right  * Input.GetTouch(0).deltaPosition.x * 0.4f * distanceZXcurrent();
			}
		}
		
		//Do all camera movement calculated in movementVector
		myController.Move(movementVector * Time.deltaTime);
		
		// Re-aims after moving so the view never lags a frame behind.
		lookAtPlayer();
	}
}
