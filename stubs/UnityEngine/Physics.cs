// Stand-in for the Unity engine: vector maths, the camera and a plain physics step.
using System;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z) {
    public static Vector3 zero => default;
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);

    public float magnitude => MathF.Sqrt(Dot(this, this));

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
    public static Vector3 operator *(float d, Vector3 a) => new(d * a.x, d * a.y, d * a.z);

    public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

// The default is no rotation
public record struct Quaternion(float angle, Vector3 axis) {
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new(angle, axis);

    public static Vector3 operator *(Quaternion rotation, Vector3 point) {
        var (x, y, z) = rotation.axis;
        var turn = Numerics.Quaternion.CreateFromAxisAngle(new(x, y, z), rotation.angle * MathF.PI / 180);
        var rotated = Numerics.Vector3.Transform(new(point.x, point.y, point.z), turn);
        return new(rotated.X, rotated.Y, rotated.Z);
    }
}

public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public static class Random {
    public static Vector3 insideUnitSphere => MathF.Cbrt(Next() / 2 + 0.5f) * onUnitSphere;

    public static Vector3 onUnitSphere {
        get {
            var point = new Vector3(Next(), Next(), Next());
            return point.magnitude is > 1 or 0 ? onUnitSphere : 1 / point.magnitude * point;
        }
    }

    static float Next() => (float)System.Random.Shared.NextDouble() * 2 - 1;
}

public record struct Ray(Vector3 origin, Vector3 direction) {
    public Vector3 GetPoint(float distance) => origin + distance * direction;
}

public record struct Plane(Vector3 normal, Vector3 point) {
    public bool Raycast(Ray ray, out float enter) =>
        (enter = Vector3.Dot(point - ray.origin, normal) / Vector3.Dot(ray.direction, normal)) > 0;
}

public record struct Bounds(Vector3 center, Vector3 size) {
    public bool Contains(Vector3 point) {
        var offset = point - center;
        return MathF.Abs(offset.x) <= size.x / 2 && MathF.Abs(offset.y) <= size.y / 2 && MathF.Abs(offset.z) <= size.z / 2;
    }
}

public class Camera : Behaviour {
    public static Camera main;

    void Awake() => main = this;

    // 1000 × 1000 pixels around the camera, 100 to a unit
    public Ray ScreenPointToRay(Vector3 pos) =>
        new(transform.position + 0.01f * new Vector3(pos.x - 500, pos.y - 500, 0), Vector3.forward);
}

public class Rigidbody : Component {
    public bool isKinematic;

    public Vector3 position { get => transform.position; set => transform.position = value; }

    /// <summary>
    /// Moves at once; Unity applies MovePosition during the next physics step.
    /// </summary>
    public void MovePosition(Vector3 position) => this.position = position;
}

public class Collider : Component {
    public bool enabled = true;

    public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
}

public class BoxCollider : Collider { }

public class Joint : Component {
    public Rigidbody connectedBody;
    public float breakForce;
    public bool enablePreprocessing, autoConfigureConnectedAnchor;
}

public class SpringJoint : Joint {
    public float spring, damper;
}

public class FixedJoint : Joint { }

public struct RaycastHit {
    public Transform transform;
}

// Each collider is a unit box around its object; no gravity or contacts: a spring pulls its body free of weaker fixed joints
public static class Physics {
    public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask) {
        // Unlike Unity, which skips colliders the sphere already overlaps at the ray origin, a hit
        // here may lie at distance zero.
        var reach = 1 + 2 * radius;
        var hits = from collider in GameObject.All<Collider>()
            let center = collider.transform.position
            let distance = Vector3.Dot(center - ray.origin, ray.direction)
            where collider.enabled && (layerMask >> collider.gameObject.layer & 1) != 0
                && distance >= 0 && distance <= maxDistance
                && new Bounds(center, new Vector3(reach, reach, reach)).Contains(ray.GetPoint(distance))
            orderby distance
            select collider.transform;
        hitInfo = new RaycastHit { transform = hits.FirstOrDefault() };
        return hitInfo.transform;
    }

    internal static void Simulate() {
        foreach (var joint in GameObject.All<SpringJoint>()) {
            var body = joint.connectedBody;
            if (!body) continue;
            var pull = joint.spring * (joint.transform.position - body.position).magnitude;
            foreach (var claw in body.gameObject.components.OfType<FixedJoint>().ToArray()) {
                if (claw.breakForce >= pull) continue;
                body.gameObject.SendMessage("OnJointBreak", pull);
                Object.Destroy(claw);
            }
            if (!body.GetComponent<FixedJoint>()) body.position = joint.transform.position;
        }
    }
}
