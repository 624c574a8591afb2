/*
 * Spins a child mesh at random rates. When a Player touches it, plays a sound at a random pitch
 * and destroys itself.
 */
using UnityEngine;

public class GoldNugget : MonoBehaviour
{
	float speedA;
	float speedB;
	float speedC;
	public AudioClip plip;
	Transform goldNuggetMesh;
	
	// Use this for initialization
	void Start ()
	{
		// The int overload of Random.Range excludes its upper bound, so each rate is a whole
		// number of degrees per frame from -3 to 2.
		speedA = Random.Range(-3, 3);
		speedB = Random.Range(-3, 3);
		speedC = Random.Range(-3, 3);
		goldNuggetMesh = transform.FindChild("GoldNuggetMesh");
		
		// Moves the parent onto the mesh, then puts the mesh back at the same world position,
		// because moving the parent carries the child with it.
		Vector3 tempTranslation = goldNuggetMesh.position;
		transform.position = tempTranslation;
		goldNuggetMesh.position = tempTranslation;
	}
	
	// Update is called once per frame
	void Update ()
	{
		goldNuggetMesh.Rotate(Vector3.up * speedA);
		goldNuggetMesh.Rotate(Vector3.forward * speedB);
		goldNuggetMesh.Rotate(Vector3.right * speedC);
	}
	
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			other.GetComponent<AudioSource>().PlayOneShot(plip);
			other.GetComponent<AudioSource>().pitch = Random.Range(0.75f, 1.75f);
			Destroy(gameObject);
		}
	}
}
