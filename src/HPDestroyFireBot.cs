using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as the "Bot" display, but reads the separate health pool for "BotFire" enemies.
/// </summary>
public class HPDestroyFireBot : MonoBehaviour
{
    public GameObject Text;
    public Text Health;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Health.text = "HP: " + Vars.DragHPFire.ToString();
        if (Vars.DragHPFire <= 0)
        {
            Text.SetActive(false);
        }

    }
}
