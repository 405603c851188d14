/*
 * Destroys this object 1.2 seconds after any collision with something tagged Player.
 */
using UnityEngine;

public class DestruyObject : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            Destroy(gameObject, 1.2f);
        }
    }
}
