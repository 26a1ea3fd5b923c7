/*
 * Sets Unity's global AudioListener volume, which scales all audio, through one shared instance.
 */
using UnityEngine;

public class AudioManager
{
    public static AudioManager Instance = new AudioManager();

    public void SetSoundVolume(float volume)
    {
        AudioListener.volume = volume;
    }
}
