/*
 * Generic base typed by its own subclass; it adds no members.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> { }
