/*
 * Spins this object about its up axis while the child RollerBug's animator is in a rolling state.
 * The animation flags are flipped at random each frame, the rolling sound is muted when idle, and
 * a belt texture scrolls constantly.
 */
using UnityEngine;

public class RollerBug : MonoBehaviour {

	private Animator animator;
	private float rollingSpeed;
	private GameObject rollerBug;
	private Material blueBelt;

	// Use this for initialization
	void Start () {
		this.GetComponent<MeshRenderer>().enabled = false; //user can't see the thing that Rolo crashes into

		animator = this.transform.FindChild("RollerBug").GetComponent<Animator>();
		rollerBug = this.transform.FindChild("RollerBug").gameObject;
		// Degrees per frame shrink as the child gets farther from the pivot: 10 units away gives 5
		// degrees, and 25 units gives 2.
		rollingSpeed = 50/(Vector3.Distance(rollerBug.transform.position, this.transform.position));
		blueBelt = rollerBug.transform.FindChild("RollerBug").GetComponent<SkinnedMeshRenderer>().materials[2];
	}

	void Update () {
		// Integer Range(0, 100) yields 0 to 99, so each frame stopping has a 2% chance, starting
		// 19% and flipping direction 49%. A start in the same frame overrides a stop.
		if(Random.Range (0, 100) > 97){
			animator.SetBool("Roll", false);
		}
		if(Random.Range (0, 100) > 80){
			animator.SetBool("Roll", true);
		}
		if(Random.Range (0, 100) > 50){
			animator.SetBool("Clockwise", !animator.GetBool("Clockwise"));
		}
		
		
		if(animator.GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Roll Clockwise")){
			this.transform.Rotate(Vector3.up, rollingSpeed);
			rollerBug.GetComponent<AudioSource>().volume = 1;
		}else if(animator.GetCurrentAnimatorStateInfo(0).IsName ("Base Layer.Roll Counter Clockwise")){
			this.transform.Rotate(Vector3.up, -rollingSpeed);
			rollerBug.GetComponent<AudioSource>().volume = 1;
		}else{
			rollerBug.GetComponent<AudioSource>().volume = 0;
		}

		// Both texture channels scroll by the same 0.02 per frame so the lit pattern stays aligned
		// with the base texture.
		blueBelt.SetTextureOffset ("_MainTex", blueBelt.GetTextureOffset("_MainTex") + Vector2.up * .02f);
		blueBelt.SetTextureOffset ("_Illum", blueBelt.GetTextureOffset("_Illum") + Vector2.up * .02f);
	}
}
