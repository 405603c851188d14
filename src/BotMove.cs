/*
 * Walks the object back and forth along x, flipping its x scale between 3 and -3 to face the
 * direction of travel.
 */
using UnityEngine;

public class BotMove : MonoBehaviour
{
    int sign = 1;
    public float speed;
    public float maxDistance;

    private float step;
    private float index;

    void Start()
    {
        index = 0;
        step = 0.05f;
    }

    void Update()
    {
        // index grows by 0.05 each frame, so one leg lasts about maxDistance / 0.05 frames (40
        // frames for maxDistance 2) before sign reverses.
        index += step;
        if (index <= maxDistance)
        {
            transform.localScale = new Vector2(3 * sign, 3);
            transform.position += new Vector3(sign * step * speed, 0f, 0f);
        }
        else
        {
            index = 0;
            sign *= -1;
        }
    }
}
