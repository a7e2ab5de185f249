using UnityEngine;

/// <summary>
/// Plays the music and the interface sounds by clip name; nothing plays while the sound is muted.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource musicAudioCSource;
    public AudioSource btnAudioSource;
    public AudioClip[] clips;

    private void Awake()
    {
        Instance = this;
        musicAudioCSource.volume = SetManager.Instance.MusicVolume;
        btnAudioSource.volume = SetManager.Instance.SoundVolume;
        PlayBGM();
    }

    public float BGMVolume
    {
        get { return musicAudioCSource.volume; }
        set { musicAudioCSource.volume = value; }
    }

    public void PlayBGM(string name)
    {
        musicAudioCSource.clip = Clip(name);
        PlayBGM();
    }

    /// <summary>
    /// Plays the music, or stops it while the sound is muted.
    /// </summary>
    public void PlayBGM()
    {
        if (SetManager.Instance.SoundMute)
        {
            musicAudioCSource.Stop();
        }
        else
        {
            musicAudioCSource.Play();
        }
    }

    public void PlayAudio(string name)
    {
        if (!SetManager.Instance.SoundMute)
        {
            btnAudioSource.PlayOneShot(Clip(name));
        }
    }

    private AudioClip Clip(string name)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == name)
            {
                return clip;
            }
        }
        return null;
    }
}
