using UnityEngine;

public class CrabFire : MonoBehaviour
{
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += Vector3.up * speed * Time.deltaTime;
	}
	
	void FixedUpdate()
	{
		// Random width 0.7..1.3 with height 2 minus width (0.8 wide gives 1.2 tall), so the flame
		// flickers.
		transform.localScale = new Vector3(Random.Range(0.7f, 1.3f), 1, 1);
		transform.localScale = new Vector3(transform.localScale.x, 2-transform.localScale.x, 1);
	}
}
