/*
 * On a Keypad6 press, spawns a wall seven units past the gun point on the side the gun faces. Its
 * height snaps to one of three levels by body height, and canwall blocks reuse for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Leaf_skill2 : MonoBehaviour
{
    public GameObject gunpoint;
    public GameObject wall;
    public GameObject body;
    Vector3 wall_point;
    Vector3 direction;
    bool canwall;

    void Start()
    {
        canwall = true;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            if (canwall) StartCoroutine(makewall());
        }
    }

    IEnumerator makewall()
    {
        canwall = false;
        // Starts from this object's position, so any axis not overwritten below keeps that value.
        wall_point = this.transform.position;
        direction.x = gunpoint.transform.position.x - body.transform.position.x;
        // If gunpoint and body share x, neither branch runs and the wall keeps this object's x.
        // With gunpoint at x 3 left of the body, the wall goes to x -4.
        if (direction.x < 0)
        {
            wall_point.x = gunpoint.transform.position.x - 7.0f;
        }
        if (direction.x > 0)
        {
            wall_point.x = gunpoint.transform.position.x + 7.0f;
        }
        // Body y in (0,5) gives 2, (5,10) gives 7 and (10,15) gives 12; so 6.3 gives 7. Exactly 0,
        // 5 or 10, negatives, and 15 or more match none and keep the starting y.
        if (body.transform.position.y < 5.0f)
        {
            if (body.transform.position.y > 0)
            {
                wall_point.y = 2.0f;
            }
        }
        if (body.transform.position.y < 10.0f)
        {
            if (body.transform.position.y > 5.0f)
            {
                wall_point.y = 7.0f;
            }
        }
        if (body.transform.position.y < 15.0f)
        {
            if (body.transform.position.y > 10.0f)
            {
                wall_point.y = 12.0f;
            }
        }
        Instantiate(wall, wall_point, Quaternion.identity);
        yield return new WaitForSeconds(3.0f);
        canwall = true;
    }
}
