/*
 * Once a Player enters the trigger, lowers a glass wall one unit per frame for 145 frames; the
 * door sound plays only on the first entry. Lufo3D can also set isPressed directly.
 */
using UnityEngine;

public class ButtonPad : MonoBehaviour
{
	public GameObject glassWall;
	public bool isPressed = false;
	float timer = 0;
	public AudioClip openDoorSound;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isPressed)
		{
			if(timer < 145)
			{
				// The wall moves a fixed amount per frame, so it always drops 145 units in total,
				// but how fast it drops depends on the frame rate.
				glassWall.transform.position -= glassWall.transform.up;
				timer ++;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			if(isPressed == false)
			{
				other.GetComponent<AudioSource>().PlayOneShot(openDoorSound);
				other.GetComponent<AudioSource>().pitch = 1;
			}
			isPressed = true;
		}
	}
}
