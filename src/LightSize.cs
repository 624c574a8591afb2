using UnityEngine;

/// <summary>
/// Holds a size value set in the Inspector; the class has no behaviour of its own.
/// </summary>
public class LightSize : MonoBehaviour
{
	public float size;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
