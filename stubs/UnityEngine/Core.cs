// Stand-in for the Unity engine: objects, messages, coroutines, frames; cursor and sound are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;
    bool destroyed;

    public static implicit operator bool(Object obj) => obj is { destroyed: false };

    /// <summary>
    /// Destroys at once, components first, while Unity waits until the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj) {
        if (!obj) return;
        if (obj is GameObject gameObject) {
            foreach (var component in gameObject.components.ToArray()) Destroy(component);
            GameObject.all.Remove(gameObject);
        }
        if (obj is Behaviour { enabled: true, gameObject.activeSelf: true } behaviour) behaviour.Send("OnDisable");
        if (obj is Component c) c.gameObject.components.Remove(c);
        obj.destroyed = true;
    }
}

public class GameObject : Object {
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public int layer;
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }

    public GameObject(string name) {
        this.name = name;
        all.Add(this);
        transform = AddComponent<Transform>();
    }

    internal static T[] All<T>() => all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

    /// <summary>
    /// Finds inactive objects too, unlike Unity, which returns only active ones.
    /// </summary>
    public static GameObject Find(string name) => all.Find(g => g.name == name);

    public T AddComponent<T>() where T : Component, new() {
        var component = new T { gameObject = this };
        components.Add(component);
        // Awake is sent even on an inactive object; Unity delays it until the object becomes
        // active.
        component.Send("Awake");
        if (activeSelf && component is Behaviour) component.Send("OnEnable");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) {
        if (activeSelf == value) return;
        activeSelf = value;
        foreach (var b in components.OfType<Behaviour>().ToArray()) if (b.enabled) b.Send(value ? "OnEnable" : "OnDisable");
    }

    public void SendMessage(string methodName, object value) {
        foreach (var component in components.ToArray()) component.Send(methodName, value);
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Send(string message, object value = null) {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

// The scene is flat: local is world
public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localPosition { get => position; set => position = value; }
    public Quaternion localRotation { get => rotation; set => rotation = value; }
    public Transform root => this;
}

public class Behaviour : Component {
    /// <summary>
    /// Setting enabled sends no OnEnable or OnDisable here, unlike Unity.
    /// </summary>
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
    readonly List<Coroutine> coroutines = new();
    bool started;

    public Coroutine StartCoroutine(IEnumerator routine) {
        var coroutine = new Coroutine { routine = routine };
        if (coroutine.Resume()) coroutines.Add(coroutine);
        return coroutine;
    }

    public void StopAllCoroutines() => coroutines.Clear();

    internal void Frame() {
        if (!started) Send("Start");
        started = true;
        Send("Update");
        foreach (var coroutine in coroutines.ToArray()) if (!coroutine.Resume()) coroutines.Remove(coroutine);
    }
}

public class Coroutine {
    internal IEnumerator routine;
    float wait;

    internal bool Resume() {
        if ((wait -= Time.deltaTime) > 0) return true;
        if (!routine.MoveNext()) return false;
        wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
        return true;
    }
}

public record WaitForSeconds(float seconds);

public class ScriptableObject : Object { }

public class HeaderAttribute : Attribute {
    public HeaderAttribute(string header) { }
}

public class RequireComponent : Attribute {
    public RequireComponent(Type requiredComponent) { }
}

public static class Time {
    public static float timeScale = 1, deltaTime, unscaledDeltaTime, timeSinceLevelLoad;
}

public enum KeyCode { Escape = 27 }

public static class Input {
    public static Vector3 mousePosition;
    public static bool mouseButtonDown, mouseButtonUp;
    public static KeyCode keyDown;

    /// <summary>
    /// The button argument is ignored; Unity checks the given button.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => mouseButtonDown;
    public static bool GetMouseButtonUp(int button) => mouseButtonUp;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Engine {
    public static void Step(float deltaTime) {
        Time.unscaledDeltaTime = deltaTime;
        Time.deltaTime = deltaTime * Time.timeScale;
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (var b in GameObject.All<MonoBehaviour>()) if (b && b.enabled && b.gameObject.activeSelf) b.Frame();
        if (Time.timeScale > 0) Physics.Simulate();
        Input.mouseButtonDown = Input.mouseButtonUp = false;
        Input.keyDown = default;
    }
}

public static class Application {
    public static event Action quitting;

    public static void Quit() => quitting?.Invoke();
}

public enum CursorMode { Auto }

public static class Cursor {
    public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) =>
        Console.WriteLine("cursor " + (texture ? texture.name : "default"));
}

public class Texture2D : Object { }

public class AudioClip : Object { }

public class AudioSource : Behaviour {
    public void PlayOneShot(AudioClip clip, float volumeScale = 1) =>
        Console.WriteLine($"sound {clip.name} at volume {volumeScale * AudioListener.volume}");
}

public static class AudioListener {
    public static float volume = 1;
}

public static class PlayerPrefs {
    /// <summary>
    /// Values live only in memory for this run; Unity keeps them between runs.
    /// </summary>
    static readonly Dictionary<string, float> floats = new();

    public static float GetFloat(string key, float defaultValue) => floats.GetValueOrDefault(key, defaultValue);
    public static void SetFloat(string key, float value) => floats[key] = value;
}
