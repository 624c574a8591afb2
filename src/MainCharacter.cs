/*
 * Drives the player each frame through its CharacterController, steering along the camera's
 * orientation object from MyCameraCode so that stick input follows the view.
 */
using UnityEngine;

public class MainCharacter : MonoBehaviour
{
	public GameObject MyCamera;

	public float speed;
	public float jumpSpeed;
	public float gravity;

	private Vector3 moveDirection = Vector3.zero;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		CharacterController controller = GetComponent<CharacterController> ();

		// Only x and z are rebuilt each frame, while y carries over, so gravity keeps building the
		// fall speed until the controller reports grounded.
		moveDirection.x = 0;
		moveDirection.z = 0;
		moveDirection += MyCamera.GetComponent <MyCameraCode> ().getOrientation().transform.forward * Input.GetAxis ("Vertical") * speed;
		moveDirection += MyCamera.GetComponent <MyCameraCode> ().getOrientation().transform.right * Input.GetAxis ("Horizontal") * speed;

		if (controller.isGrounded) {
			moveDirection.y = 0;

			if (Input.GetButton ("Jump")) {
				moveDirection.y = jumpSpeed;
			}
		}
		moveDirection.y -= gravity * Time.deltaTime;

		controller.Move (moveDirection * Time.deltaTime);
	}

	public Vector3 getMovement ()
	{
		return moveDirection;
	}
}
