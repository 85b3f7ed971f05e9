/*
 * Each frame, starts the particle system when W or S is pressed and stops it when W or S is
 * released.
 */
using UnityEngine;

public class ParticleSystemController : MonoBehaviour
{
     
    public ParticleSystem pArticleSystem; 

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W)||Input.GetKeyDown(KeyCode.S))
        {
            pArticleSystem.Play(); 
        }
        if (Input.GetKeyUp(KeyCode.W)||Input.GetKeyUp(KeyCode.S))
        {
            pArticleSystem.Stop();   
        }
    }
}
