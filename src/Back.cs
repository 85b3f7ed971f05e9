/*
 * Calling BacK loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Back : MonoBehaviour
{
    public void BacK()
    {
        SceneManager.LoadScene(0);
    }
}
