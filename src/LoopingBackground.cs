using UnityEngine;

public class LoopingBackground : MonoBehaviour
{
	public float distanceFromCamera;
	
	float scrollingSpeed = 4.5f;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scrolls at 4.5/distanceFromCamera per second, so nearer layers move faster. Past x = -22
		// the layer jumps 45.36 right to loop.
		transform.position -= Vector3.right * (scrollingSpeed/distanceFromCamera) * Time.deltaTime;
		if(transform.position.x < -22)
		{
			transform.position += Vector3.right * 45.36f;
		}
		
	}
}
