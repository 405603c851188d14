/*
 * Destroys this object one second after it spawns, or at once on any collision.
 */
using UnityEngine;

public class DestroyFireBot : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 1f);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
