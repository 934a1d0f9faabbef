using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class T_attack1 : MonoBehaviour {
public GameObject att_point;
	// Use this for initialization
	void Start () {
	// The hit point starts hidden so it only hurts while a strike is active.
	att_point.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.J))
		{
			att_point.SetActive(true);
			GetComponent<Animator>().SetTrigger("attak");
			// Each press starts its own timer, so an earlier timer can hide a later strike early.
			StartCoroutine(waitsecond());
		}
	}

	IEnumerator waitsecond()
	{
		yield return new WaitForSeconds(1f);
		att_point.SetActive(false);
	}
}
