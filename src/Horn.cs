/*
 * Plays the assigned clip on the sibling AudioSource while F is held: it starts on the press and
 * stops on the release.
 */
using UnityEngine;

public class Horn : MonoBehaviour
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
        if (Input.GetKeyDown(KeyCode.F))
        {
            audioSource.Play();
        }
        else if (Input.GetKeyUp(KeyCode.F) )
        {
            audioSource.Stop();
        }

    }
}
