using UnityEngine;

public class Key : MonoBehaviour
{
	public AudioClip getKeySound;
	
	// Use this for initialization
	void Start ()
	{
		// Already collected on an earlier visit: remove the key so it can't be taken twice.
		if(GlobalVariables.key == true)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			other.GetComponent<AudioSource>().PlayOneShot(getKeySound);
			other.GetComponent<AudioSource>().pitch = 1;
			GlobalVariables.key = true;
			Destroy(gameObject);
		}
	}
}
