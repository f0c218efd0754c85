/*
 * Starts playback of the assigned AudioSource whenever play is called.
 */
using UnityEngine;

public class Audio_Play : MonoBehaviour
{
    public AudioSource audioSource;

    public void play()
    {
        audioSource.Play();
    }
}
