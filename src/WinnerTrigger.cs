/*
 * Loads the scene at build index 5 when something tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinnerTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SceneManager.LoadScene(5);
        }
    }
}
