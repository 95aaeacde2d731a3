using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Music and sounds; made in the start scene and kept across scenes. The first one wins.
/// </summary>
public class AudioController : MonoBehaviour
{
    public static AudioController Instance;

    public AudioMixerGroup _soundMixer;
    public AudioMixerGroup _musicMixer;
    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioClip shopSuccessClip;
    public AudioClip changeWeaponClip;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// A slider's 0..1 in the mixer's decibels: 0 gives -80 dB, 1 gives 0 dB.
    /// </summary>
    public float Volume(float _value)
    {
        if (_value <= 0.0001f)
        {
            return -80f;
        }
        return Mathf.Log10(_value) * 20f;
    }

    public void StartSound()
    {
        musicSource.Play();
    }

    public void ShopSuccess()
    {
        soundSource.clip = shopSuccessClip;
        soundSource.Play();
    }

    public void ChangeWeapon()
    {
        soundSource.clip = changeWeaponClip;
        soundSource.Play();
    }
}
