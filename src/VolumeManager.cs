/*
 * Keeps the master volume in AudioListener.volume and saves every write under the "Volume"
 * preference; Awake restores it or uses defaultVolume.
 */
using UnityEngine;

public sealed class VolumeManager : MonoSingleton<VolumeManager> {
    public float defaultVolume = 0.5f;

    public static float volume {
        get => AudioListener.volume;
        // The assignment both sets the listener volume and supplies the value that is saved.
        set => PlayerPrefs.SetFloat("Volume", AudioListener.volume = value);
    }

    void Awake() {
        AudioListener.volume = PlayerPrefs.GetFloat("Volume", defaultVolume);
    }
}
