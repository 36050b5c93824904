/*
 * Binds a UI slider to the global volume: it loads the volume on Awake and on each enable, and
 * writes slider changes back.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public sealed class VolumeControl : MonoBehaviour {
    Slider slider;

    void Awake() {
        slider = GetComponent<Slider>();

        // Set before the listener is added, so this first assignment does not write back.
        slider.value = VolumeManager.volume;
        slider.onValueChanged.AddListener(value => VolumeManager.volume = value);
    }

    void OnEnable() {
        slider.value = VolumeManager.volume;
    }
}
