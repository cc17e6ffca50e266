/*
 * Plays the music and the one-shot sounds from two AudioSources of the object kept across scenes.
 * While Mute is set the music source is muted, so restarting it stays silent, and one-shot
 * sounds are skipped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource musicAudioSource;
    public AudioSource btnAudioSource;

    public float BGMVolume
    {
        get { return musicAudioSource.volume; }
        set { musicAudioSource.volume = value; }
    }

    // A later copy leaves the first one working; its object is destroyed as a duplicate.
    void Awake()
    {
        if (Instance)
            return;
        Instance = this;
        musicAudioSource = gameObject.AddComponent<AudioSource>();
        musicAudioSource.loop = true;
        musicAudioSource.clip = Resources.Load<AudioClip>(MusicName.BGMName0);
        btnAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        PlayBGM();
    }

    public void PlayBGM(string name)
    {
        musicAudioSource.clip = Resources.Load<AudioClip>(name);
        PlayBGM();
    }

    public void PlayBGM()
    {
        musicAudioSource.volume = SetManager.Instance.MusicVolume;
        musicAudioSource.mute = SetManager.Instance.Mute;
        musicAudioSource.Play();
    }

    public void PlayAudio(string name)
    {
        if (SetManager.Instance.Mute)
            return;
        btnAudioSource.volume = SetManager.Instance.SoundVolume;
        btnAudioSource.PlayOneShot(Resources.Load<AudioClip>(name));
    }
}
