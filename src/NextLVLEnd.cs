/*
 * Loads the scene at build index 3 when something tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLVLEnd : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SceneManager.LoadScene(3);
        }
    }
}
