/*
 * Makes the camera follow the object tagged Player. Start and FindPlayer snap it into place, then
 * every frame Update eases it toward the target with Lerp. The target is the player position minus
 * offset, keeping the camera's own z. isLeft is updated from the change in the player's rounded x
 * between frames. FindPlayer is public, so it can be called again to find the player and snap once
 * more.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public bool isLeft;
    public float dumping = 2f;

    public Vector2 offset = new Vector2(0f, -2f);
    private Transform player;
    int lastX;
    // Start is called before the first frame update
    void Start()
    {
        // Makes offset.x non-negative; for example, (-3, -2) becomes (3, -2).
        offset = new Vector2(Mathf.Abs(offset.x), offset.y);
        FindPlayer(isLeft);
    }

    public void FindPlayer(bool playerIsLeft)
    {
        // This needs an object tagged Player to exist whenever it is called.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        lastX = Mathf.RoundToInt(player.position.x);

        if (playerIsLeft)
        {
            transform.position = new Vector3(player.position.x - offset.x, player.position.y - offset.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(player.position.x - offset.x, player.position.y - offset.y, transform.position.z);
        }
    }


    void Update()
    {
        // Unity's bool test on the Transform stops following once the player object has been
        // destroyed.
        if (player)
        {
            // Because x is rounded, isLeft changes only when the player crosses a whole-unit
            // boundary; small moves inside one unit leave it as it was.
            int currentX = Mathf.RoundToInt(player.position.x);
            if (currentX > lastX)
            {
                isLeft = false;
            }
            else if (currentX < lastX)
            {
                isLeft = true;
            }
            lastX = Mathf.RoundToInt(player.position.x);

            Vector3 target;
            if (isLeft)
            {
                target = new Vector3(player.position.x - offset.x, player.position.y - offset.y, transform.position.z);
            }
            else
            {
                target = new Vector3(player.position.x - offset.x, player.position.y - offset.y, transform.position.z);
            }

            // The factor is dumping * deltaTime, for example 2 * 0.016 = 0.032, so the camera
            // closes about 3% of the gap each frame at 60 fps.
            transform.position = Vector3.Lerp(transform.position, target, dumping * Time.deltaTime);
        }
    }

}
