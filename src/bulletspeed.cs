/*
 * Moves a projectile along its local right at speed units per second. It is removed after two
 * seconds or on touching ground.
 */
using UnityEngine;

public class bulletspeed : MonoBehaviour
{
    public float speed = 5.0f;

    void Start()
    {
        // A timed destroy caps the lifetime even if nothing is hit.
        Destroy(gameObject, 2.0f);
    }

    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "ground")
        {
            Destroy(gameObject);
        }
    }
}
