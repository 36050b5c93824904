// Stand-in for the Unity engine: the UI slider.
using System;

namespace UnityEngine.UI;

public class Slider : Behaviour {
    float current;
    public SliderEvent onValueChanged = new();

    public float value {
        get => current;
        // Not clamped to a range, unlike Unity's slider.
        set { if (current != value) onValueChanged.listeners?.Invoke(current = value); }
    }

    public class SliderEvent {
        internal Action<float> listeners;

        public void AddListener(Action<float> call) => listeners += call;
    }
}
