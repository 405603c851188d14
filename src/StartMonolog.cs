/*
 * Shows story lines as the player passes tagged trigger zones, one message for each step of the
 * shared Vars.indexMonolog counter. Entering a zone opens the panel only when the zone's tag
 * matches the current step. Leaving any of these zones hides the panel and sets the counter to the
 * next step. The counter is static, so it carries across scene loads and later levels continue the
 * sequence; GameOver sets it back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartMonolog : MonoBehaviour
{
    public GameObject panelDialog;
    public Text dialog;
    /// <summary>
    /// Start fills indices 0 to 8, which are all the step checks below ever read.
    /// </summary>
    string[] message = new string[11];

    void Start()
    {
        message[0] = "Пора отправиться в колледж кодерного волшебства и великого рандома...";
        message[1] = "Монетка? Интересно сколько я смогу их собрать...";
        message[2] = "Кто это? Меня предупреждали что дорога будет сложной... Воспользуюсь магией.";
        message[3] = "Ужасный путь... Если так продолжится, я никуда не успею... Пойду через лес.";
        message[4] = "Опять я не туда свернул...Надо поспешить.";
        message[5] = "Надеюсь по пути я найду ещё монет, чтобы окупить сложный путь...";
        message[6] = "Этот дракон меня потрепал... Кажется я вижу аптечку :)";
        message[7] = "Наконец-то я вышел на знакомую дорогу... Осталось совсем немного, и буду на месте.";
        message[8] = "Ого, давно тут эта статуя...? Надеюсь она не оживет v бydyщеm 0бн0vлении...";

        // The panel stays hidden until a zone matching the current step is entered.
        panelDialog.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Each check pairs one tag with one step, so a zone whose step has already passed, or has
        // not yet come, shows nothing.
        if (collision.tag == "object" && Vars.indexMonolog < 1)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        // Entry at step 1 happens only after leaving an object zone has moved the counter from 0.
        if (collision.tag == "money" && Vars.indexMonolog == 1)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "warningMonster" && Vars.indexMonolog == 2)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "lvl2" && Vars.indexMonolog == 3)
        {
            Debug.Log("lvl2");
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "outrage" && Vars.indexMonolog == 4)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "findCoins" && Vars.indexMonolog == 5)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "health" && Vars.indexMonolog == 6)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "lastWay" && Vars.indexMonolog == 7)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
        if (collision.tag == "boss" && Vars.indexMonolog == 8)
        {
            panelDialog.SetActive(true);
            dialog.text = message[Vars.indexMonolog];
        }
    }
    /// <summary>
    /// On exit, the counter is set outright rather than incremented. Leaving any tagged zone jumps
    /// to that zone's next step even if its line was never shown; for example, leaving a findCoins
    /// zone at step 2 sets the counter to 6.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "object")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 1;
        }
        if (collision.tag == "money")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 2;
        }
        if (collision.tag == "warningMonster")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 3;
        }
        if (collision.tag == "lvl2")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 4;
        }
        if (collision.tag == "outrage")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 5;
        }
        if (collision.tag == "findCoins")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 6;
        }
        if (collision.tag == "health")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 7;
        }
        if (collision.tag =="lastWay")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 8;
        }
        // Leaving a boss zone keeps the counter at 8, so entering a boss zone again shows the last
        // line again.
        if(collision.tag=="boss")
        {
            panelDialog.SetActive(false);
            Vars.indexMonolog = 8;
        }
    }
}
