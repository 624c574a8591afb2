using UnityEngine;

/// <summary>
/// Static fields keep their values across scene loads and reset only when the game restarts.
/// </summary>
public class GlobalVariables : MonoBehaviour
{
	public static int entranceNumber;
	
	public static bool key;
	
	public static bool ring;
	
	public static bool titleHasBeenShown;
	
	public static bool woodsMusicPlaying;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
