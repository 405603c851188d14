/*
 * Spawns a copy of the bullet prefab at this object's position every fireRate seconds.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    private GameObject bullet;

    private float fireRate;
    private float nextFire;

    void Start()
    {
        fireRate = 2f;
        // nextFire starts at the current time, so the first shot comes on the first later frame,
        // and the next ones come 2 seconds apart.
        nextFire = Time.time;
    }

    void Update()
    {
        CheckIfTimeToFire();
    }

    void CheckIfTimeToFire()
    {
        if (Time.time > nextFire)
        {
            Instantiate(bullet, transform.position, Quaternion.identity);
            nextFire = Time.time + fireRate;
        }
    }
}
