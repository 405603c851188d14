/*
 * When the Player enters this trigger, it resets health, the coin count and the monologue step,
 * then loads build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Vars.HPPlayer = 100;
            Vars.CountMoney = 0;
            SceneManager.LoadScene(1);
            // LoadScene finishes on a later frame, so this reset still runs.
            Vars.indexMonolog = 0;
        }
    }
}
