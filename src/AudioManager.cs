using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the game's BGM and SE; one instance is kept across scene loads.
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
    public AudioClip[] BGM;
    public AudioClip[] SE;
    public AudioSource BGMSource;
    public AudioSource SESource;

    public void Awake()
    {
        // Keeps only the instance found first, as ScoreManager does.
        if (this != AudioManager.Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Plays the BGM clip of that name, looping; a name it does not hold plays nothing.
    /// </summary>
    public void PlayBGM(string name, float volume)
    {
        foreach (AudioClip clip in BGM)
        {
            if (clip.name == name)
            {
                BGMSource.clip = clip;
                BGMSource.volume = volume;
                BGMSource.loop = true;
                BGMSource.Play();
            }
        }
    }

    /// <summary>
    /// Plays the SE clip of that name once, after delay seconds; a name it does not hold plays nothing.
    /// </summary>
    public void PlaySE(string name, float delay)
    {
        StartCoroutine(PlaySEDelay(name, delay));
    }

    IEnumerator PlaySEDelay(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        foreach (AudioClip clip in SE)
        {
            if (clip.name == name)
            {
                SESource.PlayOneShot(clip);
            }
        }
    }
}
