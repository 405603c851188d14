/*
 * Moves the player sideways from the Horizontal axis at 5 units per second by setting position
 * directly, and jumps on W with an upward impulse of 10.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    private Rigidbody2D rb;
    private SpriteRenderer sr;
    private float speed = 5;
    private float jumpForce = 10;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }
    void Update()
    {
        float horDir = Input.GetAxis("Horizontal");
        transform.position += new Vector3(horDir, 0f, 0f) * speed * Time.deltaTime;

        // A jump needs the vertical speed to be under 0.05 in size, so it is refused while clearly
        // rising or falling.
        if (Input.GetKeyDown(KeyCode.W) && Mathf.Abs(rb.velocity.y) < 0.05f)
        {
            rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
        }
        // The sprite faces left only while input is negative; at zero input it faces right.
        sr.flipX = horDir < 0;
    }
}
