/*
 * Drives a fighter with A and D for horizontal movement and W for an impulse jump. Horizontal
 * movement translates the transform directly every frame, scaled by Time.deltaTime, and faces the
 * object by setting the sign of scale.x. The jump flag is set in Update only when CheckGround's
 * 0.1 unit ray finds a ground-tagged object, and FixedUpdate applies it once.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public float movepower;
	public float jumppower;
	Rigidbody rigd;
	 bool grounded;
	 bool isJumping;

	// Use this for initialization
	void Start () {

	}
	void Awake()
	{
			rigd = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update ()
	{

			Vector3 scale = transform.localScale;

			if (Input.GetKey (KeyCode.A)) {
					GetComponent<Animator> ().SetBool ("move", true);

					// With movepower 5 this covers 5 units per second, about 0.083 units per frame
					// at 60 frames per second.
					transform.Translate (Vector3.left * movepower * Time.deltaTime);
					// Abs keeps the size unchanged, so holding the key never shrinks the scale or
					// flips it back.
					scale.x = -Mathf.Abs (scale.x);
					transform.localScale = scale;
				 }

			if(Input.GetKeyUp(KeyCode.A))
			{
							GetComponent<Animator> ().SetBool ("move", false);
			}

			if (Input.GetKey (KeyCode.D)) {
					GetComponent<Animator> ().SetBool ("move", true);

				transform.Translate (Vector3.right * movepower * Time.deltaTime);
				scale.x = Mathf.Abs (scale.x);
				transform.localScale = scale;
			}

			if(Input.GetKeyUp(KeyCode.D))
			{
							GetComponent<Animator> ().SetBool ("move", false);
			}
			CheckGround ();
		if (Input.GetKeyDown (KeyCode.W) && grounded ) {
			GetComponent<Animator> ().SetTrigger ("jump");
			 isJumping = true;

		}
    }
		void FixedUpdate()
    {
			jump();
    }

    private void jump()
    {
			if (!isJumping)
			{
					return;
			}
       // An impulse changes velocity at once by jumppower divided by mass, for example 10 on a
       // mass of 2 gives 5 units per second upward.
       rigd.AddForce(Vector3.up * jumppower, ForceMode.Impulse);
			 isJumping = false;
    }
		void CheckGround()
		 {
			 Debug.DrawRay (transform.position, Vector3.down * 0.1f, Color.red);
			 RaycastHit hit;
			 if (Physics.Raycast (transform.position, Vector3.down, out hit, 0.1f))
			 {
					 if (hit.transform.tag =="ground")
					 {
						 grounded = true;

							 return;
					 }
			 }

			grounded = false;

		 }

}
