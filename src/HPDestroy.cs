using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the shared health of the "Bot" enemy and hides the given object once it reaches zero.
/// </summary>
public class HPDestroy : MonoBehaviour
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
        Health.text = "HP: " + Vars.DragHP.ToString();
        if (Vars.DragHP <= 0)
        {
            // Hides only the object, and keeps rewriting the label every frame afterwards.
            Text.SetActive(false);
        }

    }
}
