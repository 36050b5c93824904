// Replacement for the JamSuite helpers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JamSuite;

public static class Extensions {
    public static Vector3 WithY(this Vector3 vector, float y) => vector with { y = y };

    public static T FindClosest<T>(this IEnumerable<T> components, Vector3 point) where T : Component =>
        components.MinBy(c => (c.transform.position - point).magnitude);

    public static void SwapRemove<T>(this List<T> list, T item) {
        var index = list.IndexOf(item);
        if (index < 0) return;
        list[index] = list[^1];
        list.RemoveAt(list.Count - 1);
    }
}
