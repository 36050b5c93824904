/*
 * Moves a rigidbody to follow the mouse on a plane facing the camera, and uses a spring joint on
 * it to drag cats. Each frame the mouse ray meets the plane to place the body. When not dragging,
 * a sphere cast on the cat layer picks a hover target, and a left click grabs it. Grabbing moves
 * the plane to the cat's depth and connects the joint. Releasing the button, or carrying the cat
 * out of the fortress bounds, calls LetGo, which resets the plane and clears the target.
 */
using UnityEngine;
using JamSuite;

public class Godhand : MonoBehaviour {
    public Balance balance;
    public Camera cam;
    public Cat catPrefab;
    public Rigidbody body;
    public SpringJoint grabJoint;
    public Texture2D draggingCursor;
    public Texture2D targetingCursor;
    public Vector2 draggingCursorHotspot = new Vector2(48, 114);
    public Vector2 targetingCursorHotspot = new Vector2(51, 13);

    [Header("Info")]
    public bool dragging;
    public Cat target;

    /// <summary>
    /// Passes through the origin facing along negative Z; Grab moves it to the cat's position so
    /// the drag keeps the cat's depth.
    /// </summary>
    public Plane plane = new Plane(Vector3.back, Vector3.zero);
    public Texture2D cursor;

    void Start() {
        if (!cam) cam = Camera.main;
        grabJoint.spring = balance.godhandSpring;
        grabJoint.damper = balance.godhandDamper;
    }

    void Update() {
        var screenRay = cam.ScreenPointToRay(Input.mousePosition);
        // A ray parallel to the plane misses, and the body then stays where it was.
        if (plane.Raycast(screenRay, out var fortressDist)) {
            body.MovePosition(screenRay.GetPoint(fortressDist));
        }

        // Already Selected
        if (dragging) {
            // Can only carry within the fortress bounds
            if (target && !IsReachable(target.position)) {
                LetGo();
            }

            // Release to let go
            if (Input.GetMouseButtonUp(0)) {
                LetGo();
            }

            // Skips hover targeting while dragging, so target keeps pointing at the grabbed cat.
            return;
        }

        // Not Selected: Hover to target
        if (Physics.SphereCast(screenRay, 0.3f, out var hit, float.MaxValue, 1 << catPrefab.gameObject.layer)) {
            // Overwritten on every hover frame, and set to null when the hit root has no Cat.
            target = hit.transform.root.GetComponent<Cat>();
            SetCursor(target && target.isInFortress ? targetingCursor : null, targetingCursorHotspot);

            // Click to grab
            if (Input.GetMouseButtonDown(0)) {
                Grab();
            }
        } else {
            SetCursor(null, targetingCursorHotspot);
        }
    }

    /// <summary>
    /// The point's height is replaced with the bounds' centre height, so only its x and z decide
    /// reachability.
    /// </summary>
    bool IsReachable(Vector3 point) => balance.fortressBounds.Contains(point.WithY(balance.fortressBounds.center.y));

    void SetCursor(Texture2D newCursor, Vector2 hotspot) {
        // A changed hotspot alone does not trigger an update, because only the texture is
        // compared.
        if (newCursor == cursor) return;
        Cursor.SetCursor(newCursor, hotspot, CursorMode.Auto);
        cursor = newCursor;
    }

    public void Grab() {
        if (!target || !target.isInFortress) return;
        dragging = true;
        SetCursor(draggingCursor, draggingCursorHotspot);

        plane = new Plane(Vector3.back, target.position);
        body.MovePosition(target.position);
        // Lets the joint compute its anchor from the current positions, after the body has been
        // moved onto the cat.
        grabJoint.autoConfigureConnectedAnchor = true;
        grabJoint.connectedBody = target.body;

        var cat = target.transform.root.GetComponent<Cat>();
        if (cat) {
            cat.ToggleRagdoll(true);
            cat.Weaken();
            cat.sfx.AngryMeow();
        }
    }

    public void LetGo() {
        dragging = false;
        SetCursor(null, targetingCursorHotspot);
        plane = new Plane(Vector3.back, Vector3.zero);
        grabJoint.connectedBody = null;
        if (target) {
            target.isMidair = true;
            target.sfx.AngryMeow();
        }
		target = null;
    }
}
