using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Second player copy of TheQ_skill, used with keypad 6.
/// </summary>
public class TheQ_skill2 : MonoBehaviour
{
    bool canteleport;
    public GameObject body;
    public GameObject armpoint;
    Vector3 direction;
    public float movepoint = 10.0f;     //순간이동할 거리

    void Start()
    {
        canteleport = true;         //스킬 사용여부
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Keypad6))    //키 누를 시
        {
            if (canteleport) StartCoroutine(maketele());    //스킬 사용
        }
    }

    IEnumerator maketele()
    {
        // If armpoint and body share the same x, neither branch runs and the cooldown still
        // starts.
        direction.x = armpoint.transform.position.x - body.transform.position.x;   //마우스 방향을 체크
        canteleport = false;   //스킬 사용 불가능
        if (direction.x < 0)        //왼쪽방향
        {
            // Translate moves by a set amount in local space, going through anything in the way.
            transform.Translate(Vector3.left * movepoint);  //왼쪽으로 순간이동
        }
        if (direction.x > 0)            //오른쪽방향
        {
            transform.Translate(Vector3.right * movepoint);  //오른쪽으로 순간이동
        }
        yield return new WaitForSeconds(3.0f);      //스킬 사용 불가능 3초
        canteleport = true;    //스킬 사용 가능
    }
}
