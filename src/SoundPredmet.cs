/*
 * Plays moneyFx through this object's AudioSource on colliding with something tagged money, and on
 * any frame in which the shared Vars.GiveMoney is true.
 */
using UnityEngine;

public class SoundPredmet : MonoBehaviour
{
    AudioSource myFx;
    public AudioClip moneyFx;
    public float volume;

    void Start()
    {
        myFx = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (Vars.GiveMoney == true)
        {
            myFx.PlayOneShot(moneyFx, volume);
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.transform.tag == "money")
        {
            myFx.PlayOneShot(moneyFx, volume);
        }
    }
}
