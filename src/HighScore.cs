/*
 * Shows Score as five digit sprites, with slot 0 as the ones digit, and hides the leading slots
 * that would show zero. AddScore changes Score and redraws it.
 */
using UnityEngine;

public class HighScore : MonoBehaviour
{
	public GameObject[] NumberSlots;
	public Sprite[] NumberSprites;
	
	public int Score;
	
	// Use this for initialization
	void Start ()
	{
		UpdateScore();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void UpdateScore()
	{
		// Each index is one decimal digit. For 4732, slot 1 gets (32 - 2)/10 = 3 and slot 3 gets
		// (4732 - 732)/1000 = 4. Scores of 100000 or more show only their lower five digits.
		NumberSlots[0].GetComponent<SpriteRenderer>().sprite = NumberSprites[(Score%10 - Score%1)/(1)];
		NumberSlots[1].GetComponent<SpriteRenderer>().sprite = NumberSprites[(Score%100 - Score%10)/(10)];
		NumberSlots[2].GetComponent<SpriteRenderer>().sprite = NumberSprites[(Score%1000 - Score%100)/(100)];
		NumberSlots[3].GetComponent<SpriteRenderer>().sprite = NumberSprites[(Score%10000 - Score%1000)/(1000)];
		NumberSlots[4].GetComponent<SpriteRenderer>().sprite = NumberSprites[(Score%100000 - Score%10000)/(10000)];
		
		// Slot 0 is never hidden, so a score of 0 shows a single zero.
		NumberSlots[1].GetComponent<SpriteRenderer>().enabled = Score >= 10 ? true : false;
		NumberSlots[2].GetComponent<SpriteRenderer>().enabled = Score >= 100 ? true : false;
		NumberSlots[3].GetComponent<SpriteRenderer>().enabled = Score >= 1000 ? true : false;
		NumberSlots[4].GetComponent<SpriteRenderer>().enabled = Score >= 10000 ? true : false;
	}
	
	public void AddScore(int addScore)
	{
		Score += addScore;
		UpdateScore();
	}
}
