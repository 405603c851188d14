/*
 * A player projectile that expires after 0.5 seconds and is destroyed on its first collision of
 * any kind. Hitting a Bot or a BotFire object takes one point from the matching shared health in
 * Vars. The object that was hit is destroyed once that health is zero or below.
 */
using UnityEngine;

public class DestryFireball : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 0.5f);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Bot")
        {
            Vars.Shot = true;
            if (Vars.Shot == true)
            {
                // DragHP is static, so every object tagged Bot draws from one pool that starts at
                // 5.
                Vars.DragHP -= 1;
                Vars.Shot = false;
            }
            if (Vars.DragHP <= 0)
            {
                Destroy(collision.gameObject);
            }
        }
        else if (collision.transform.tag == "BotFire")
        {
            Vars.Shot = true;
            if (Vars.Shot == true)
            {
                Vars.DragHPFire -= 1;
                Vars.Shot = false;
            }
            if (Vars.DragHPFire <= 0)
            {
                Destroy(collision.gameObject);
            }
        }
        // Runs after every collision, whatever the tag.
        Destroy(gameObject);
    }
}
