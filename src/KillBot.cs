/*
 * When the Player enters this trigger, destroys the object referenced by indeec.
 */
using UnityEngine;

public class KillBot : MonoBehaviour
{
    public GameObject indeec;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(indeec);
        }
    }
}
