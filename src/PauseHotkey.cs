/*
 * Toggles pauseObject's active state each time the hotkey is pressed.
 */
using UnityEngine;

public class PauseHotkey : MonoBehaviour {
    public GameObject pauseObject;
    public KeyCode hotkey = KeyCode.Escape;

    void Update() {
        if (Input.GetKeyDown(hotkey)) pauseObject.SetActive(!pauseObject.activeSelf);
    }
}
