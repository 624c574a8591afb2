using UnityEngine;

public class HideMouse : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden from scene start; nothing here shows the cursor again.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
