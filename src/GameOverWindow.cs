/*
 * On start, saves the corner score as the jungle high score in PlayerPrefs if it beats the stored
 * one. It then copies the corner score into the window display, hides the corner display, and
 * shows the best score below it. Both displays shift left to recentre numbers that have fewer
 * digits. Pressing Pause or touching the screen saves the prefs and reloads the current level.
 */
using UnityEngine;

public class GameOverWindow : MonoBehaviour
{
	
	public GameObject cornerScore;
	public GameObject windowScore;
	public GameObject bestScore;
	
	// Use this for initialization
	void Start ()
	{
		SetScores();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetButtonDown("Pause") || Input.touchCount > 0)
		{
			// Save writes the high score to disk before the reload.
			PlayerPrefs.Save();
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	
	void SetScores()
	{
		//WOODS//
		if(!PlayerPrefs.HasKey("HighScoreJungle"))
		{
			// Creates the key with 0 on the first run, so there is a stored value to compare
			// against.
			PlayerPrefs.SetInt("HighScoreJungle", 0);
		}
		if(cornerScore.GetComponent<HighScore>().Score > PlayerPrefs.GetInt("HighScoreJungle"))
		{
			PlayerPrefs.SetInt("HighScoreJungle", cornerScore.GetComponent<HighScore>().Score);
		}
		
		// AddScore adds to the window's own Score, so the window shows exactly the corner score
		// only when its Score starts at zero.
		windowScore.GetComponent<HighScore>().AddScore(cornerScore.GetComponent<HighScore>().Score);
		cornerScore.SetActive(false);
		
		//Shift over if some digits are 0
		if(windowScore.GetComponent<HighScore>().NumberSlots[1].GetComponent<SpriteRenderer>().enabled == false)
		{
			// HighScore hides slots 1 to 4 when the number has fewer digits, and each hidden slot
			// moves the display 0.25 left. Example: 42 hides slots 2, 3 and 4, so the display
			// moves 0.75 left.
			windowScore.transform.position -= Vector3.right * 0.25f;
		}
		if(windowScore.GetComponent<HighScore>().NumberSlots[2].GetComponent<SpriteRenderer>().enabled == false)
		{
			windowScore.transform.position -= Vector3.right * 0.25f;
		}
		if(windowScore.GetComponent<HighScore>().NumberSlots[3].GetComponent<SpriteRenderer>().enabled == false)
		{
			windowScore.transform.position -= Vector3.right * 0.25f;
		}
		if(windowScore.GetComponent<HighScore>().NumberSlots[4].GetComponent<SpriteRenderer>().enabled == false)
		{
			windowScore.transform.position -= Vector3.right * 0.25f;
		}
		
		// Read after the update above, so a new record shows here at once.
		bestScore.GetComponent<HighScore>().AddScore(PlayerPrefs.GetInt("HighScoreJungle"));
		
		//Shift over if some digits are 0
		if(bestScore.GetComponent<HighScore>().NumberSlots[1].GetComponent<SpriteRenderer>().enabled == false)
		{
			bestScore.transform.position -= Vector3.right * 0.25f;
		}
		if(bestScore.GetComponent<HighScore>().NumberSlots[2].GetComponent<SpriteRenderer>().enabled == false)
		{
			bestScore.transform.position -= Vector3.right * 0.25f;
		}
		if(bestScore.GetComponent<HighScore>().NumberSlots[3].GetComponent<SpriteRenderer>().enabled == false)
		{
			bestScore.transform.position -= Vector3.right * 0.25f;
		}
		if(bestScore.GetComponent<HighScore>().NumberSlots[4].GetComponent<SpriteRenderer>().enabled == false)
		{
			bestScore.transform.position -= Vector3.right * 0.25f;
		}
	}
}
