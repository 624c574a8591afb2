using UnityEngine;

public class GlassRefractionMovement : MonoBehaviour
{
	public float flowSpeed;
	float offset;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scrolls the normal map sideways by flowSpeed texture widths per second.
		offset += flowSpeed * Time.deltaTime;
		renderer.material.SetTextureOffset("_BumpMap", new Vector2(offset, 0));
		offset %= 1;	//Automatically clamps offset between -1 and 1
	}
}
