/*
 * Runs an ending scene that exists only once GlobalVariables.ring is set. It removes the ring-hunt
 * props and hands the camera to the child Rolo. It then follows animator states to show open eyes,
 * the GameOver object and the The_End mesh in turn.
 */
using UnityEngine;

public class RolaGetsRing : MonoBehaviour {
	public GameObject smallThoughtBubble;
	public GameObject mediumThoughtBubble;
	public GameObject bigThoughtBubble;

	public GameObject rola;
	public GameObject ring;
	public GameObject rolo;

	public GameObject Z;

	public GameObject camera;

	public Texture openEyes;

	// Use this for initialization
	void Start () {
		// Without the ring, the whole object and its children are removed, so Update never runs
		// for it.
		if (!GlobalVariables.ring){
			Destroy(this.gameObject);
		}else{
			Destroy(smallThoughtBubble.gameObject);
			Destroy(mediumThoughtBubble.gameObject);
			Destroy(bigThoughtBubble.gameObject);
			Destroy(rola.gameObject);
			Destroy(ring.gameObject);
			Destroy(rolo.gameObject);
			Destroy(Z.gameObject);
			// The camera follows the child named Rolo, and its greenArrow1 points at the camera
			// object itself.
			camera.GetComponent<MyCameraCode>().MyCharacter = transform.FindChild("Rolo").gameObject;
			camera.GetComponent<MyCameraCode>().greenArrow1 = this.camera;
		}
	}

	void Update () {
		if(this.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Jump")){
			this.transform.FindChild ("GameOver").gameObject.SetActive(true);
		}
		
		// Checking against openEyes means the texture swap and the sound happen only on the first
		// frame of the Ring state, not on every frame.
		if(this.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Ring") && this.transform.FindChild ("Rola").transform.GetComponent<MeshRenderer>().materials[3].mainTexture != openEyes){
			this.transform.FindChild ("Rola").transform.GetComponent<MeshRenderer>().materials[3].mainTexture = openEyes;
			this.GetComponent<AudioSource>().Play();
		}

		if(this.transform.FindChild("GameOver").transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Loop")){
			this.transform.FindChild("GameOver").transform.FindChild("The_End").transform.GetComponent<MeshRenderer>().enabled = true;
		}

	}
}
