/*
 * Lowers hit points when this object hits something tagged Obstacle, House or Box, writes them to
 * a UI Text every frame, and loads scene 3 once they reach zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HPScript : MonoBehaviour
{
    public int HP = 90;
    
    [SerializeField] private Text HPText;
    private void OnCollisionEnter(Collision collision) 
    {
        if (collision.gameObject.tag == "Obstacle")
        {
            HP -= 30;
        }
        if (collision.gameObject.tag == "House")
        {
            HP -= 30;
        }
        if (collision.gameObject.tag == "Box")
        {
            HP -= 1;
        }
        // Clamping keeps the display at 0. For example, 20 HP hitting an Obstacle gives -10, which
        // is set to 0, and then scene 3 loads.
        if (HP < 0)
        {
            HP = 0;
        }
        if (HP <= 0)
        {
            SceneManager.LoadScene(3);
        }

    }

    private void Update()
    {
        HPText.text = HP.ToString();
    }
}
