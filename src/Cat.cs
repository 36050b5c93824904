/*
 * Tracks a cat's landings and the bodies its paws hold. Landing inside the fortress footprint adds
 * the cat to the static catsInFortress list, which all cats share. Landing outside removes it from
 * that list and claims whatever spot JumpSpot.Locate gives. The cat is then moved to a rolled
 * target on that spot and is midair again. Disabling the component also frees the spot and leaves
 * the list.
 */
using System.Collections.Generic;
using JamSuite;
using UnityEngine;

public class Cat : Ballable {
    public static List<Cat> catsInFortress = new List<Cat>();

    public Balance balance;
    public Rigidbody body;
    public CatSfx sfx;
    public Paw[] paws;

    [Header("Info")]
    public bool isMidair;
    public JumpSpot jumpSpot;
    public List<Rigidbody> heldBodies = new List<Rigidbody>();

    public bool isInFortress => catsInFortress.Contains(this);
    public Vector3 position => body.position;

    public void ToggleRagdoll(bool on) => body.isKinematic = !on;

    public void Weaken() {
        foreach (var paw in paws) paw.Weaken();
    }

    public void Land(Collider surface) {
        isMidair = false;
        ToggleRagdoll(false);
        FreeJumpSpot();

        // Y is set to the bounds' centre so only x and z count: a cat at (4, 7, 0) tests (4, 5,
        // 0), within the ±5 box.
        if (balance.fortressBounds.Contains(position.WithY(balance.fortressBounds.center.y))) {
            if (!isInFortress) catsInFortress.Add(this);
            return;
        }

        catsInFortress.Remove(this);
        jumpSpot = JumpSpot.Locate(position);
        if (!jumpSpot) return;
        jumpSpot.occupied = true;
        body.MovePosition(jumpSpot.RollJumpTarget());
        isMidair = true;
    }

    void FreeJumpSpot() {
        if (jumpSpot) jumpSpot.occupied = false;
        jumpSpot = null;
    }

    public void OnPawAttach(Rigidbody other) => heldBodies.Add(other);

    public void OnPawDetach(Rigidbody other) => heldBodies.Remove(other);

    void OnDisable() {
        catsInFortress.Remove(this);
        FreeJumpSpot();
    }
}
