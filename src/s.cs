using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class s : MonoBehaviour {

public GameObject bullet;
public GameObject point;
public GameObject shotPoint;
	bool canfire = true;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// Holding J fires again as soon as canfire returns, giving one shot per second.
		if(Input.GetKey(KeyCode.J) && canfire)
		{
			StartCoroutine(Makebullet());
			GetComponent<Animator>().SetTrigger("attak");
		}

	}
	IEnumerator Makebullet()
	{
		canfire = false;
		MakeBullet();
	  yield return new WaitForSeconds(1f);
		canfire = true;

	}
	void MakeBullet()
	{
		GameObject oj = Instantiate(bullet);
		oj.transform.position = shotPoint.transform.position;
		// The aim angle is from the shot point to the aim point in the XY plane, in radians.
		float angle = Mathf.Atan2(point.transform.position.y - shotPoint.transform.position.y,point.transform.position.x -shotPoint.transform.position.x);
		// Rad2Deg converts radians to degrees, so a point straight above gives 90.
		oj.transform.Rotate(new Vector3(0, 0, Mathf.Rad2Deg * angle));
	}
}
