using UnityEngine;

public class TootyFrootyLoopy : MonoBehaviour
{
	public float speed;

	private Animator anim;

	// Use this for initialization
	void Start ()
	{
		// Needs a child with this object's own name that holds the Animator.
		anim = transform.FindChild (name).GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position -= Vector3.right * speed * Time.deltaTime;
		// Respawns 20 to 40 units further right.
		if (transform.position.x < -10f) {
			transform.position += Vector3.right * Random.Range(20f, 40f);
			anim.Play("Moving", 0, Random.Range(0f, 1f));

			// height variance
			transform.position = new Vector3(transform.position.x, Random.Range(2f, 4.5f), transform.position.z);
		}
	}
}
