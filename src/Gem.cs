/*
 * Scrolls and spins a gem to the left. Past x = -10, or when Lufo2D calls newGem, it jumps 20 to
 * 30 units to the right at a random height from 1 to 5. Its speed is also its score value.
 */
using UnityEngine;

public class Gem : MonoBehaviour
{
	public int speed;
	float rotationSpeed = 300;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position -= Vector3.right * speed * Time.deltaTime;
		transform.localEulerAngles += Vector3.forward * rotationSpeed * Time.deltaTime;
		if(transform.position.x < -10)
		{
			newGem();
		}
	}
	
	public void newGem()
	{
		transform.position += Vector3.right * Random.Range(20f, 30f);
		transform.position = new Vector3(transform.position.x, Random.Range(1f, 5), transform.position.z);
	}
}
