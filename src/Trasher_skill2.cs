/*
 * While Keypad6 is held, turns on the att_point hitbox and pushes this body toward the side
 * armpoint is on. The hitbox switches off after one second and the skill rearms after three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trasher_skill2 : MonoBehaviour
{
    bool cancrush;
    public GameObject body;
    public GameObject armpoint;
    Vector3 direction;
    public GameObject att_point;

    void Start()
    {
        cancrush = true;
        // Hidden at start so the hitbox exists only during a charge.
        att_point.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Keypad6))
        {
            if (cancrush) StartCoroutine(Makecrush());
        }
    }

    IEnumerator Makecrush()
    {
        cancrush = false;
        direction.x = armpoint.transform.position.x - body.transform.position.x;

        // When direction.x is exactly zero neither branch runs, yet the three-second cooldown
        // still applies.
        if (direction.x < 0)
        {
            att_point.SetActive(true);
            // Uses the default force mode in a single call, so this is a brief push, not sustained
            // movement.
            GetComponent<Rigidbody>().AddForce(new Vector3(-900.0f, 0.0f, 0.0f));
            StartCoroutine(waitsecond());
        }
        if (direction.x > 0)
        {
            att_point.SetActive(true);
            GetComponent<Rigidbody>().AddForce(new Vector3(900.0f, 0.0f, 0.0f));
            StartCoroutine(waitsecond());
        }
        yield return new WaitForSeconds(3.0f);
        cancrush = true;
    }

    /// <summary>
    /// Runs as its own coroutine so the hitbox closes at one second while Makecrush keeps waiting
    /// to three.
    /// </summary>
    IEnumerator waitsecond()
    {
        yield return new WaitForSeconds(1.0f);
        att_point.SetActive(false);
    }
}
