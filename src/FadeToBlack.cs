using UnityEngine;

public class FadeToBlack : MonoBehaviour
{
	Material black;
	// Use this for initialization
	void Start ()
	{
		black = GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Alpha falls by 1 per second, so a fully opaque overlay clears in about one second.
		if(black.color.a > 0)
		{
			black.color = new Color(black.color.r, black.color.g, black.color.b, black.color.a - 1f * Time.deltaTime);
		}
	}
}
