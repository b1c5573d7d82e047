using UnityEngine;

/// <summary>
/// On "AudioHolder", beside the AudioSource that plays the music. Songs are 0-based, as
/// PodesiScenu saves them under "SongNum".
/// </summary>
public class AudioScript : MonoBehaviour
{
    public AudioClip[] pesme;
    public AudioClip[] efekti;

    AudioSource izvor;

    void Awake()
    {
        izvor = GetComponent<AudioSource>();
    }

    /// <summary>
    /// On starts the saved song, looping; off stops the music.
    /// </summary>
    public void PlayBackGroundMusic(bool on)
    {
        if (on)
        {
            izvor.clip = pesme[PlayerPrefs.GetInt("SongNum", 0)];
            izvor.loop = true;
            izvor.Play();
        }
        else
        {
            izvor.Stop();
        }
    }

    /// <summary>
    /// Plays effect i over the music, only when effects are on.
    /// </summary>
    public void PlaySoundEfect(bool on, int i)
    {
        if (on)
        {
            izvor.PlayOneShot(efekti[i]);
        }
    }

    public void SetNewSong(int i)
    {
        izvor.clip = pesme[i];
        izvor.loop = true;
        izvor.Play();
    }
}
