using UnityEngine;

public class arm_ratation : MonoBehaviour {

	public float min_rocation;
	public GameObject arm;
	public float max_rocation = 50;
	public float rocation_speed = 5;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// min_rocation counts the total tilt in steps of 5, limited to about plus or minus max.
		if(max_rocation > min_rocation && Input.GetKey(KeyCode.I))
		{
			min_rocation += 5;
			// The arm turns by rocation_speed while the counter moves by 5, so the two match only
			// at the default.
			arm.transform.Rotate(new Vector3(0, 0,rocation_speed));
		}
		if(-max_rocation < min_rocation && Input.GetKey(KeyCode.K))
		{
				min_rocation -= 5;
				arm.transform.Rotate(new Vector3(0, 0,-rocation_speed));
		}
	}
}
