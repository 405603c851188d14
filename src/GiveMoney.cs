/*
 * A coin pickup: when the Player collides with it, adds one to the shared coin count, shows the
 * new count in the label, and destroys the coin.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiveMoney : MonoBehaviour
{
    public Text text;
    void Start()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            Vars.GiveMoney = true;
            if (Vars.GiveMoney == true)
            {
                // CountMoney is static, so coins collected in earlier scenes carry over.
                Vars.CountMoney += 1;
                text.text = "Монеты: " + Vars.CountMoney.ToString();
                Destroy(gameObject);
                Vars.GiveMoney = false;
            }
        }
    }
}
