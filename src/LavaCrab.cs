/*
 * Walks a crab left while its animator is in CrabWalking. Past x = -10 it wraps back 20 to 40
 * units to the right. Once per pass, when it crosses a random x, it triggers the fire animation.
 */
using UnityEngine;

public class LavaCrab : MonoBehaviour
{
	float speed;
	bool hasShotFire;
	float positionToFire;
	Animator anim;
	public GameObject fireBall;
	
	// Use this for initialization
	void Start ()
	{
		PrepareNewFireBall();
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("CrabWalking"))
		{
			transform.position -= Vector3.right * speed * Time.deltaTime;
		}
		
		if(transform.position.x < -10)
		{
			transform.position += Vector3.right * Random.Range(20f, 40f);
			PrepareNewFireBall();
		}
		
		
		if(hasShotFire == false)
		{
			if(transform.position.x < positionToFire)
			{
				anim.SetTrigger("ShootFireBall");
				hasShotFire = true;
			}
		}
	}
	
	void PrepareNewFireBall()
	{
		hasShotFire = false;
		// The float overload gives any value from -4 to 4, so the crab fires somewhere near the
		// middle of the screen.
		positionToFire = Random.Range(-4f, 4);
		// Roughly an even chance: an unmirrored crab walks at 4.5, and a mirrored one walks at 2.
		if(Random.Range(-10f, 10) > 0)
		{
			transform.localScale = new Vector3(1, 1, 1);
			speed = 4.5f;
		}
		else
		{
			transform.localScale = new Vector3(-1, 1, 1);
			speed = 2;
		}
	}
	
	void ShootFireBall()
	{
		fireBall.transform.position = transform.position + Vector3.up;
	}
}
