/*
 * While enabled, holds a time scale of zero on TimescaleStack and pops it when disabled.
 */
using UnityEngine;

public sealed class Pause : MonoBehaviour {
    void OnEnable() => TimescaleStack.Push(0);
    void OnDisable() => TimescaleStack.Pop();
}
