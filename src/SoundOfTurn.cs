using UnityEngine;

public class SoundOfTurn : MonoBehaviour
{
    public AudioClip _AudioClip; 
    private AudioSource audioSource;
    
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    { 
        // Turn sound starts only while W or S is held, matching when PlayerMovement steers; releasing
        // A or D always stops it.
        if (Input.GetKey(KeyCode.W)||Input.GetKey(KeyCode.S))
        { 
            if (Input.GetKeyDown(KeyCode.A))
            {
                audioSource.clip = _AudioClip;
                audioSource.Play();
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                audioSource.clip = _AudioClip;
                audioSource.Play();
            }
            else if (Input.GetKeyUp(KeyCode.A) ||Input.GetKeyUp(KeyCode.D))
            {
                audioSource.Stop();
            }
            
        }
        else if (Input.GetKeyUp(KeyCode.A) ||Input.GetKeyUp(KeyCode.D))
        {
            audioSource.Stop();
        }
        
    }
}
