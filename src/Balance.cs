/*
 * Tuning values shared by the scene; fortressBounds spans x and z from -5 to 5 around (0, 5, 0).
 */
using UnityEngine;

public class Balance : ScriptableObject {
    public float godhandSpring = 100;
    public float godhandDamper = 10;
    public Bounds fortressBounds = new Bounds(new Vector3(0, 5, 0), new Vector3(10, 20, 10));
    public int catLimit = 5;
    public float catClingForce = 500;
    public float weakCatClingForce = 20;
}
