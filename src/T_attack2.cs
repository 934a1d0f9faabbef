/*
 * Pressing keypad 4 shows att_point and fires the attak animator trigger. A coroutine hides
 * att_point again one second later, so each press gives a one-second active window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class T_attack2 : MonoBehaviour {
public GameObject att_point;
	// Use this for initialization
	void Start () {
		att_point.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
			if(Input.GetKeyDown(KeyCode.Keypad4))
			{
				att_point.SetActive(true);
				GetComponent<Animator>().SetTrigger("attak");
				StartCoroutine(waitsecond());
			}
	}

	IEnumerator waitsecond()
	{
		yield return new WaitForSeconds(1f);
		att_point.SetActive(false);
	}
}
