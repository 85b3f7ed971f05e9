/*
 * Calling BacKtoMenu loads the scene at build index 0, the same as Back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMenu : MonoBehaviour
{
    public void BacKtoMenu()
    {
        SceneManager.LoadScene(0);
    }
}
