/*
 * Damages the player on contact: each time the Player enters this trigger, it takes 15 from the
 * shared health, updates the label and plays minusHP. At zero or below, it resets health and coins
 * and loads build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KillPlayer : MonoBehaviour
{
    public Text money;
    public Text HP;

    AudioSource audioSource;
    public AudioClip minusHP;
    public float volume;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // Damage applies once per entry; staying inside the trigger does not repeat it.
            Vars.HPPlayer -= 15;
            HP.text = "Здоровье: " + Vars.HPPlayer.ToString();
            audioSource.PlayOneShot(minusHP, volume);
            if (Vars.HPPlayer <= 0)
            {
                Vars.HPPlayer = 100;
                Vars.CountMoney = 0;
                money.text = "Сундуков найдено: " + Vars.CountMoney.ToString();
                SceneManager.LoadScene(1);
            }
        }
    }
}
