/*
 * HoverSound and QuitSound each play their clip once through the assigned AudioSource, overlapping
 * any sound that is already playing.
 */
using UnityEngine;

public class btnFX : MonoBehaviour
{
    public AudioSource myFx;
    public AudioClip hoverFx;
    public AudioClip quitFx;


    public void HoverSound()
    {
        myFx.PlayOneShot(hoverFx);
    }

    public void QuitSound()
    {
        myFx.PlayOneShot(quitFx);
    }
}
