using UnityEngine;

/// <summary>
/// Holds the click sound that the QuickLinks buttons play, taken from the AudioSource on this
/// object when it awakes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static AudioSource buttonAudioSource;

    private void Awake()
    {
        buttonAudioSource = GetComponent<AudioSource>();
    }
}
