/*
 * Push saves the current time scale before setting a new one; each Pop restores the latest saved
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TimescaleStack {
    static readonly Stack<float> scales = new Stack<float>();

    public static void Push(float scale) {
        scales.Push(Time.timeScale);
        Time.timeScale = scale;
    }

    public static void Pop() => Time.timeScale = scales.Pop();
}
