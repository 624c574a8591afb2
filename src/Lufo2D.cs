/*
 * Drives the 2D player. It reads tilt on handheld devices and axes elsewhere, pushes the
 * Rigidbody2D, feeds the momentum to the animator and toggles pause. Touching an Enemy triggers
 * Dead. Touching a Gem adds the gem's speed to the score and respawns it. During or entering Dead,
 * input stops and time is forced back to normal speed.
 */
using UnityEngine;

public class Lufo2D : MonoBehaviour
{
	
	Animator anim;
	public GameObject pausedGraphic;
	
	public GameObject GameOverWindow;
	public GameObject HighScoreObject;
	
	float speed = 13000;
	Vector2 tiltAngle = Vector2.zero;
	
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Only take input while not dead
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Dead"))
		{
			if(!anim.GetNextAnimatorStateInfo(0).IsName("Dead"))
			{
				// The clamps hold the y tilt between -0.833 and -0.167. Adding 0.5 below turns
				// that into -0.333 to 0.333, which matches the x range, and a reading of -0.5
				// gives no vertical force.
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
				
				if(SystemInfo.deviceType == DeviceType.Handheld)
				{
					GetComponent<Rigidbody2D>().AddForce(new Vector2(tiltAngle.y, (tiltAngle.x+0.5f)) * speed * Time.deltaTime * 3);
					anim.SetFloat("xMomentum", tiltAngle.y*3);
					anim.SetFloat("yMomentum", (tiltAngle.x+0.5f)*3);
				}
				else
				{
					GetComponent<Rigidbody2D>().AddForce(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")) * speed * Time.deltaTime);
					anim.SetFloat("xMomentum", Input.GetAxis("Horizontal"));
					anim.SetFloat("yMomentum", Input.GetAxis("Vertical"));
				}
				
				
				
				if(Input.GetButtonDown("Pause"))
				{
					// Pause and Unpause set timeScale to exactly 0 or 1, so these equality checks
					// match.
					if(Time.timeScale == 1)
					{
						Pause();					
					}
					else if(Time.timeScale == 0)
					{
						Unpause();
					}
				}
			}
			else
			{
				// Unpausing every frame while in or entering Dead keeps time running, so the death
				// animation can play.
				Unpause();
			}
		}
		else
		{
			Unpause();
		}
	}
	
	void Pause()
	{
		Time.timeScale = 0;
		pausedGraphic.GetComponent<SpriteRenderer>().enabled = true;
	}
	
	void Unpause()
	{
		Time.timeScale = 1;
		pausedGraphic.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Enemy")
		{
			// Unpauses first so the Dead trigger is not frozen by a zero timeScale.
			Unpause();
			anim.SetTrigger("Dead");
		}
		
		if(other.tag == "Gem")
		{
			// Gems hit after death do not score. newGem only moves the gem, so its speed is still
			// valid for AddScore.
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Dead"))
			{
				other.GetComponent<Gem>().newGem();
				HighScoreObject.GetComponent<HighScore>().AddScore(other.GetComponent<Gem>().speed);
			}
		}
	}
	
	void GameOver()
	{
		GameOverWindow.SetActive(true);
	}
}
