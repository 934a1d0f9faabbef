/*
 * While Keypad6 is held, fires a boom bullet from shotPoint aimed toward point. The canboom flag
 * acts as a three-second cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kim_skill2 : MonoBehaviour
{
    public GameObject boombullet;
    public GameObject shotPoint;
    public GameObject point;
    Vector3 direction;
    bool canboom;

    void Start()
    {
        canboom = true;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Keypad6))
        {
            // GetKey is true every held frame; makeboom clears canboom before its first yield, so
            // only one coroutine starts per cooldown.
            if (canboom) StartCoroutine(makeboom());
        }
    }

    IEnumerator makeboom()
    {
        canboom = false;
        GameObject Bullet = Instantiate(boombullet);
        Bullet.transform.position = shotPoint.transform.position;

        // With point 3 right of and 3 above shotPoint, atan2(3,3) is π/4, which becomes 45 degrees
        // about z.
        float rad = Mathf.Atan2(point.transform.position.y - shotPoint.transform.position.y, point.transform.position.x - shotPoint.transform.position.x);
        Bullet.transform.Rotate(new Vector3(0, 0, Mathf.Rad2Deg * rad)); //총구와 조준점 각도 계산 후 총알 돌리기
        yield return new WaitForSeconds(3.0f);
        canboom = true;
    }
}
