/*
 * Every frame, turns this object toward the mouse cursor. On a left click, it plays ballFire and
 * spawns the ball prefab at shotDir with the current rotation. After a shot, timeShot is set to
 * startTime and counts down by frame time, and clicks are ignored until it reaches zero or below.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public float startTime = 1f;
    public float offset;
    public GameObject ball;
    public Transform shotDir;
    private float timeShot;

    AudioSource audioSource;
    public AudioClip ballFire;
    public float volume;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

        Vector3 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Atan2 gives the aim angle in degrees, with 0 meaning straight right along +x.
        float rotZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // offset turns the aim by a fixed number of degrees.
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ + offset);
        if (timeShot <= 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                audioSource.PlayOneShot(ballFire, volume);
                Instantiate(ball, shotDir.position, transform.rotation);
                timeShot = startTime;
            }
        }
        else
        {
            // A click made during the cooldown is dropped, not queued.
            timeShot -= Time.deltaTime;
        }
    }
}
