/*
 * Keeps a static list of enabled spots, added on enable and removed on disable. Locate returns the
 * nearest unoccupied spot on the same side of x = 0 as the given point.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JamSuite;

public class JumpSpot : MonoBehaviour {
    public static List<JumpSpot> spots = new List<JumpSpot>();

    public BoxCollider towerTop;

    [Header("Info")]
    public bool occupied;

    public static JumpSpot Locate(Vector3 pos) {
        // Unoccupied, has the same left or right side
        var available = spots.Where(s => !s.occupied && s.transform.position.x < 0 == pos.x < 0);

        return available.FindClosest(pos);
    }

    public Vector3 position => transform.position;
    public Quaternion rotation => transform.rotation;

    void OnEnable() {
        spots.Add(this);
    }

    void OnDisable() {
        spots.SwapRemove(this);
    }

    public Vector3 RollJumpTarget() {
        // Offsets the tower top randomly in x and z, up to 0.5 units away.
        return 0.5f * Random.insideUnitSphere.WithY(0) + towerTop.transform.position;
    }
}
