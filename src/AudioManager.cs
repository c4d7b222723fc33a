using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    /// <summary>
    /// Gives each Sound an AudioSource of its own on this object, set from the Sound's fields.
    /// </summary>
    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    // Nothing else plays the cave theme, which stopCaveMusic switches off.
    void Start()
    {
        Play("caveTheme");
    }

    public void Play(string name)
    {
        System.Array.Find(sounds, sound => sound.name == name).source.Play();
    }

    public void Stop(string name)
    {
        System.Array.Find(sounds, sound => sound.name == name).source.Stop();
    }
}
