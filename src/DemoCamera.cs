using UnityEngine;

public class DemoCamera : MonoBehaviour
{
	public GameObject MyCharacter;
	GameObject orientation;
	float distanceZXdestination;
	float timer;
	Vector3 movementVector = Vector3.zero;	//To keep track of which direction the camera moves this frame
	
	// Use this for initialization
	void Start ()
	{
		// A helper object created once and reused by getOrientation every frame.
		orientation = new GameObject();
		distanceZXdestination = distanceZXcurrent();
		// timer drives the automatic zoom sweep in Update.
		timer = 0;
	}
	
	//This functions returns the distance between the camera and the character in X and Z (Side view)
	public float distanceZXcurrent()
	{
		return Vector3.Distance(new Vector3(MyCharacter.transform.position.x, 0, MyCharacter.transform.position.z), new Vector3(transform.position.x, 0, transform.position.z));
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
		// Each move divides the remaining error by 0.05, so Move covers it in about 0.05 s. Target
		// height is the character's y plus d²/75, so at 30 units away the camera sits 12 higher.
		// The sideways push of 2.5·d per second makes it circle.
		CharacterController myController = GetComponent<CharacterController>();	//Store the CharacterController component
		

		movementVector = Vector3.zero;	//Eliminate any current movement

		//Automatic zoom in and out
		timer++;
		// timer cycles through 1..200. Below 100 the target grows one unit per frame, otherwise it
		// shrinks, so the zoom sweeps out and back.
		if(timer > 200)
		{
			timer = 0;
		}
		if(timer < 100)
		{
			distanceZXdestination ++;
		}
		else
		{
			distanceZXdestination --;
		}
		
		
		//Make the camera move so that it will be in position next frame
		movementVector -= getOrientation().transform.forward * (distanceZXdestination - distanceZXcurrent())/0.05f;
		
		//Make sure that the camera does not zoom in beyond a certain point (to prevent colliding with the character)
		if(distanceZXdestination < 10)
		{
			// The clamp runs after the movement step, so a frame can aim one unit outside 10..80
			// before being pulled back next frame.
			distanceZXdestination = 10;
		}
		
		//Make sure that the camera does not zoom out beyond a certain point
		if(distanceZXdestination > 80)
		{
			distanceZXdestination = 80;
		}
		
		//Make the camera move as necessary in the Y axis
		movementVector.y += (MyCharacter.transform.position.y + Mathf.Pow(distanceZXcurrent(), 2)/75 - transform.position.y)/0.05f;
		
		//Make the camera move as necessary in the X axis
		movementVector += transform.right * 2.5f * distanceZXcurrent();
		
		//Do all camera movement calculated in movementVector
		myController.Move(movementVector * Time.deltaTime);
		
		//Look at the character the entire time
		transform.LookAt(new Vector3(MyCharacter.transform.position.x, MyCharacter.transform.position.y + 5, MyCharacter.transform.position.z));
	}
}
