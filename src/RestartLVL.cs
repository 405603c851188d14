/*
 * Restart loads the scene at build index 0 when it is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartLVL : MonoBehaviour
{
    public void Restart()
    {
        SceneManager.LoadScene(0);
    }
}
