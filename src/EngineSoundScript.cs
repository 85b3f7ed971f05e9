/*
 * Plays the assigned clip on the sibling AudioSource when W or S goes down and stops it when
 * either key comes up.
 */
using UnityEngine;

public class EngineSoundScript : MonoBehaviour
{
    public AudioClip soundClip; 
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = soundClip;
    }

    void Update()
    {
        // Key-down fires once per press, so holding the key does not restart the clip every frame.
        if (Input.GetKeyDown(KeyCode.W)||Input.GetKeyDown(KeyCode.S))
        {
            audioSource.Play();
        }
        else if (Input.GetKeyUp(KeyCode.W) ||Input.GetKeyUp(KeyCode.S))
        {
            audioSource.Stop();
        }

    }
}
