using UnityEngine;

public class LoopAnimation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Forces the "Take 001" clip to loop whatever its import setting.
		animation["Take 001"].wrapMode = WrapMode.Loop;
		animation.Play();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
