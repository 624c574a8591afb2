/*
 * When a Player holding the key but not the ring enters, starts the chest animation and marks the
 * ring as taken. Update then plays the open sound once the clip passes its midpoint, and
 * crossfades musicA into musicB. If the ring was already taken, Start jumps the clip to time 100
 * and marks the sound as played.
 */
using UnityEngine;

public class ChestTrigger : MonoBehaviour
{
	public GameObject chest;
	public AudioClip openChestSound;
	public AudioClip keyAppear;
	bool soundHasPlayed = false;
	/// <summary>
	/// Set only in OnTriggerEnter; Update's sound step uses it to reach the player's AudioSource.
	/// </summary>
	Collider rolo;
	public AudioSource musicA;
	public AudioSource musicB;
	
	// Use this for initialization
	void Start ()
	{
		if(GlobalVariables.ring == true)
		{
			chest.animation.Play();
			chest.animation["Take 001"].time = 100;
			soundHasPlayed = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(soundHasPlayed == false)
		{
			if(chest.animation["Take 001"].time > chest.animation["Take 001"].length / 2)
			{
				rolo.GetComponent<AudioSource>().PlayOneShot(openChestSound);
				soundHasPlayed = true;
			}
		}
		
		if(soundHasPlayed == true)
		{
			// Volumes change by one unit per second, and the fade stops once musicA reaches zero.
			if(musicA.volume > 0)
			{
				musicA.volume -= Time.deltaTime;
				musicB.volume += Time.deltaTime;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player") && GlobalVariables.key == true && GlobalVariables.ring == false)
		{
			rolo = other;
			other.GetComponent<AudioSource>().PlayOneShot(keyAppear);
			other.GetComponent<AudioSource>().pitch = 1;
			chest.animation.Play();
			GlobalVariables.ring = true;
		}
	}
}
