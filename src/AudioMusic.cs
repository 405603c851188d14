/*
 * When this object collides with something tagged money, it plays moneyGive at the set volume
 * through the AudioSource that Start fetched.
 */
using UnityEngine;

public class AudioMusic : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip moneyGive;
    public float volume;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "money")
        {
            audioSource.PlayOneShot(moneyGive, volume);
        }
    }
}
