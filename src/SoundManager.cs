using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    AudioSource m_AudioSource;

    void Awake()
    {
        Instance = this;
        m_AudioSource = GetComponent<AudioSource>();
    }

    public void Play(AudioClip clip)
    {
        m_AudioSource.PlayOneShot(clip);
    }
}
