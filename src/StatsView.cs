/*
 * When the Player enters this trigger, refreshes the health and coin labels from the shared values
 * in Vars.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsView : MonoBehaviour
{
    public Text hp;
    public Text money;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            hp.text = "Здоровье: " + Vars.HPPlayer.ToString();
            money.text = "Монеты: " + Vars.CountMoney.ToString();
        }
    }
}
