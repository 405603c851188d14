/*
 * Every frame, rewrites the label with the shared coin count out of a fixed 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndCountInfo : MonoBehaviour
{
    public Text money;

    void Start()
    {

    }

    void Update()
    {
        money.text = "Собрано монет: " + Vars.CountMoney.ToString() + "/7";
    }
}
