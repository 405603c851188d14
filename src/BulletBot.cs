/*
 * At spawn, the projectile is launched at speed 7 toward where the player stands at that moment.
 * It is destroyed after 3 seconds, or sooner on entering the Player trigger.
 */
using UnityEngine;

public class BulletBot : MonoBehaviour
{

    private Rigidbody2D rb;
    private PlayerMove target;
    private Vector2 moveDirection;
    float moveSpeed = 7;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // This requires a PlayerMove in the scene when the bullet starts, since the next line
        // reads its transform.
        target = FindObjectOfType<PlayerMove>();
        moveDirection = (target.transform.position - transform.position).normalized * moveSpeed;
        rb.velocity = moveDirection;
        Destroy(gameObject, 3f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Destroy(gameObject);
        }
    }
}
