/*
 * When something tagged Player collides with this pickup, it sets the shared player health to 100,
 * updates the label and destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddHealth : MonoBehaviour
{
    public Text HP;

    void Start()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "Player")
        {
            Vars.HPPlayer = 100;
            HP.text = "Здоровье: " + Vars.HPPlayer.ToString();
            Destroy(gameObject);
        }
    }
}
