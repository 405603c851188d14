using UnityEngine;

public class CustomCoursor : MonoBehaviour
{
    public Texture2D mouseCursor;
    private Vector2 hotSpot = new Vector2(0, 0);
    private CursorMode cursorMode = CursorMode.Auto;

    // Start is called before the first frame update
    void Start()
    {
        // A hotspot of (0,0) makes the top-left pixel of the texture the click point.
        Cursor.SetCursor(mouseCursor, hotSpot, cursorMode);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
