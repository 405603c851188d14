using UnityEngine;

public class Quit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires on every frame the key is held; Application.Quit does nothing in the
        // editor, hence the log line.
        if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("v");
            Application.Quit();
        }
    }
}
