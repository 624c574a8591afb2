using UnityEngine;

public class Butterfly : MonoBehaviour
{
	Animator animator;
	
	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator>();
		// Layers 1 and 2 run at full weight from the start, on top of the base layer.
		animator.SetLayerWeight(1, 1);
		animator.SetLayerWeight(2, 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each flag has a one-in-a-hundred chance per frame of turning on; this script never sets
		// them back to false.
		if(Random.Range(0f, 1f) < 0.01f)
		{
			animator.SetBool("boolA", true);
		}
		
		if(Random.Range(0f, 1f) < 0.01f)
		{
			animator.SetBool("boolB", true);
		}
		
		if(Random.Range(0f, 1f) < 0.01f)
		{
			animator.SetBool("boolC", true);
		}
	}
}
