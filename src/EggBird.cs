using UnityEngine;

public class EggBird : MonoBehaviour
{
	public float speed;
	Animator anim;
	public float rotationSpeed;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Move EggBird offscreen, and reset
		transform.position -= Vector3.right * speed * Time.deltaTime;
		transform.localEulerAngles += Vector3.forward * rotationSpeed * Time.deltaTime;
		
		// Past x = -10 it wraps 20..40 units right, at height 2.5..3.5 with a random spin. A bird
		// still in the laser state is reset.
		if(transform.position.x < -10)
		{
			//To reset position to the right, randomly adjusting the height of the egg bird, and making sure the bird's legs are not facing up
			transform.position += Vector3.right * Random.Range(20f, 40f);
			transform.position = new Vector3(transform.position.x, Random.Range(2.5f, 3.5f), transform.position.z);
			transform.localEulerAngles += Vector3.forward * Random.Range(0f, 360f);
			
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("EggBirdLaser"))
			{
				anim.SetTrigger("Reset");
			}
		}
		
		//Time to hide
		if(transform.position.x < 3)
		{
			// The states go Idle, then Hide below x = 3, then FireLaser below x = 0. Each trigger
			// fires only from the state before it, so the sequence runs once per pass.
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("EggBirdIdle"))
			{
				anim.SetTrigger("Hide");
			}
		}
		
		//Time to shoot
		if(transform.position.x < 0)
		{
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("EggBirdHide"))
			{
				anim.SetTrigger("FireLaser");
			}
		}
	}
}
