/*
 * Works the same way with the down arrow key: Update sets isJumping on a grounded press, and
 * FixedUpdate moves the body down once and clears the flag. Grounding comes from a 0.5 unit
 * downward ray that must first hit a ground-tagged object.
 */
using UnityEngine;

public class Down_jump_2 : MonoBehaviour
{
    public float jumppower;
    bool grounded;
    Rigidbody rigd;
   	bool isJumping;

	// Use this for initialization
	void Start () {

	}
    private void Awake()
    {
        rigd = GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update ()
    {

        CheckGround();
        if (Input.GetKeyDown(KeyCode.DownArrow) && grounded)
        {
            GetComponent<Animator>().SetTrigger("jump");
            isJumping = true;
        }
      
    }
    private void FixedUpdate()
    {
        jump();
    }

    private void jump()
    {
      	if (!isJumping)
        {
            return;
        }

        // With jumppower 1.5, the body is moved to a point 1.5 units below its current position in
        // one physics step.
        rigd.MovePosition(transform.position + Vector3.down * jumppower);
        isJumping = false;
    }
    private void CheckGround()
    {
        Debug.DrawRay(transform.position, Vector3.down * 0.5f, Color.blue);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, Vector3.down, out hit, 0.5f))
        {
            if (hit.transform.tag == "ground")
            {
                grounded = true;

                return;
            }
        }

             grounded = false;

    }
}
