/*
 * Plays clips from songs on the sibling AudioSource, starting with index 0 at Start. T selects the
 * next song, R the previous one, Y stops playback, and U pauses or resumes. currentSongIndex is
 * the shared state that next and previous step and wrap, and PlayCurrentSong reads it.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] songs;

    private int currentSongIndex;
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        PlayCurrentSong();
    }

    void Update()
    {
        // Because this is an else-if chain, only the first of T, R, Y or U pressed in a frame is
        // handled.
        if (Input.GetKeyDown(KeyCode.T))
        {
            PlayNextSong();
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            PlayPreviousSong();
        }
        else if (Input.GetKeyDown(KeyCode.Y))
        {
            StopSong();
        }
        else if (Input.GetKeyDown(KeyCode.U))
        {
            TogglePauseResume();
        }
    }

    void PlayCurrentSong()
    {
        audioSource.clip = songs[currentSongIndex];
        audioSource.Play();
    }

    void PlayNextSong()
    {
        currentSongIndex++;
        // Wraps to the start: with 3 songs, index 2 goes to 3 and is reset to 0.
        if (currentSongIndex >= songs.Length)
        {
            currentSongIndex = 0;
        }
        PlayCurrentSong();
    }

    void PlayPreviousSong()
    {
        currentSongIndex--;
        // Wraps to the end: with 3 songs, index 0 goes to -1 and becomes 2.
        if (currentSongIndex < 0)
        {
            currentSongIndex = songs.Length - 1;
        }
        PlayCurrentSong();
    }

    void StopSong()
    {
        audioSource.Stop();
    }

    void TogglePauseResume()
    {
        // After StopSong, isPlaying is false; UnPause resumes only a paused source, so a stopped one
        // is played again.
        if (audioSource.isPlaying)
        {
            audioSource.Pause();
        }
        else
        {
            audioSource.UnPause();
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }
    }
}
