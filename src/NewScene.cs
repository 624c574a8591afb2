/*
 * When the player enters this trigger, raises the FadeToBlack material's alpha by 2 per second. At
 * full opacity it stores redArrowNumber as the entrance number, which MyCameraCode uses to pick a
 * spawn arrow, and loads NewSceneName.
 */
using UnityEngine;

public class NewScene : MonoBehaviour
{
	public string NewSceneName;
	public int redArrowNumber;

	Material black;
	bool triggerFadeToBlack;

	// Use this for initialization
	void Start ()
	{
		black = GameObject.Find ("FadeToBlack").GetComponent<MeshRenderer> ().material;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (triggerFadeToBlack) {
			black.color = new Color (black.color.r, black.color.g, black.color.b, black.color.a + 2f * Time.deltaTime);
			if (black.color.a >= 1f) {
				switchScene ();
			}
		}
	}

	void switchScene ()
	{
		GlobalVariables.entranceNumber = redArrowNumber;
		Application.LoadLevel (NewSceneName);
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			triggerFadeToBlack = true;
		}
	}
}
