using UnityEngine;

/// <summary>
/// Makes the button and blast sources from its two clips when it wakes; the controllers play them.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioClip ButtonClip;
    public AudioClip BlastClip;

    [HideInInspector]
    public AudioSource ButtonAudioSource;
    [HideInInspector]
    public AudioSource BlastAudioSource;

    void Awake()
    {
        ButtonAudioSource = GameConstants.CreateAudioSource(ButtonClip, gameObject);
        BlastAudioSource = GameConstants.CreateAudioSource(BlastClip, gameObject);
    }
}
