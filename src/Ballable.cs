/*
 * Empty component base class that Cat derives from.
 */
using UnityEngine;

public class Ballable : MonoBehaviour { }
