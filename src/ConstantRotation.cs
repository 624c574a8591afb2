using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
	public float speed;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Degrees per frame, not per second, so the spin rate follows the frame rate.
		transform.Rotate(Vector3.up * speed);
	}
}
