/*
 * Moves this object along its own local right axis at speed units per second.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);
    }
}
