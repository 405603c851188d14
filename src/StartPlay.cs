/*
 * StartGame loads build index 1. QuitGame calls Application.Quit, which closes a built player but
 * does nothing in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartPlay : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip enter;
    public float volume;
    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
