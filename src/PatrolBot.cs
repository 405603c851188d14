/*
 * Runs an enemy with three modes, chosen each frame from distances: patrolling around point,
 * chasing the player, and returning to point. Start finds the player by tag once and saves the
 * inspector speed in patrolSpeed. Chasing and returning overwrite speed, and patrolling restores
 * it from patrolSpeed. The mode flags persist between frames, and Update checks them in the order
 * chill, angry, goBack.
 */
using UnityEngine;

public class PatrolBot : MonoBehaviour
{
    public float speed;
    float patrolSpeed;
    /// <summary>
    /// This is both the radius for entering patrol mode and the half-width of the patrol range
    /// around point.x.
    /// </summary>
    public int positionOfPatrolBot;
    public Transform point;
    bool MovingRight;
    int sign = 1;

    private Transform player;
    public float stoppingDistance;
    /// <summary>
    /// chill is cleared only when the player comes within stoppingDistance, so a patrolling bot
    /// keeps patrolling until provoked.
    /// </summary>
    bool chill = false;
    bool angry = false;
    bool goBack = false;

    SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        sprite = GetComponent<SpriteRenderer>();
        patrolSpeed = speed;
    }

    // Update is called once per frame
    void Update()
    {
        // After a return trip, arriving within this radius of point switches the bot from goBack
        // to chill.
        if (Vector2.Distance(transform.position, point.position) < positionOfPatrolBot && angry == false)
        {
            chill = true;
        }
        if (Vector2.Distance(transform.position, player.position) < stoppingDistance)
        {
            angry = true;
            chill = false;
            goBack = false;
        }
        // At exactly stoppingDistance, neither check matches, so the flags from the previous frame
        // stay.
        if (Vector2.Distance(transform.position, player.position) > stoppingDistance)
        {
            goBack = true;
            angry = false;
        }

        if (chill == true)
        {
            Chill();
        }
        else if (angry == true)
        {
            Angry();
        }
        else if (goBack == true)
        {
            GoBack();
        }
    }


    void Chill()
    {
        speed = patrolSpeed;
        // The bot turns only once it is past point.x plus or minus the radius; for example,
        // point.x 10 and radius 3 give a range of 7 to 13, and inside it the bot keeps its
        // direction.
        if (transform.position.x > point.position.x + positionOfPatrolBot)
        {
            MovingRight = false;
            sprite.flipX = true;
        }
        else if (transform.position.x < point.position.x - positionOfPatrolBot)
        {
            MovingRight = true;
            sprite.flipX = false;
        }

        if (MovingRight)
        {
            // Patrol moves only on x and keeps the current y.
            transform.position = new Vector2(transform.position.x + speed * Time.deltaTime, transform.position.y);
            sprite.flipX = true;
        }
        else
        {
            transform.position = new Vector2(transform.position.x - speed * Time.deltaTime, transform.position.y);
            sprite.flipX = false;
        }
    }

    void Angry()
    {
        // Chasing never changes MovingRight, so the facing chosen here depends on the last patrol
        // direction.
        if (MovingRight == true)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            // speed is set after the move, so the first chase frame still uses the previous speed,
            // and later frames use 3.
            speed = 3;
            sprite.flipX = false;
        }
        else
        {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
            speed = 3;
            sprite.flipX = true;
        }
    }

    /// <summary>
    /// Returns at speed 1 toward the point; patrol then goes back to the inspector value.
    /// </summary>
    void GoBack()
    {
        if (MovingRight)
        {
            speed = 1;
            // Unlike patrol, the return moves on both axes straight toward point.
            transform.position = Vector2.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
            sprite.flipX = true;
        }
        else
        {
            speed = 1;
            transform.position = Vector2.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
            sprite.flipX = false;
        }
    }
}
