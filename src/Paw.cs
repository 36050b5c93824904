/*
 * Lets a cat's paw cling to other Ballable bodies through a FixedJoint created at runtime.
 * AutoAttach enables the claw sensor trigger. A collider that is not this cat's own lands a midair
 * cat; if its root is Ballable, the paw attaches and the sensor turns off. Detach, a joint break
 * and destroy report the detach to the cat. After a break, the sensor is re-enabled after 0.1
 * seconds.
 */
using System.Collections;
using JamSuite;
using UnityEngine;

public class Paw : MonoBehaviour {
    public Balance balance;
    public Cat cat;
    public Collider clawSensor;

    public Rigidbody attachedBody => claw ? claw.connectedBody : null;

    public FixedJoint claw { get; private set; }

    public void AutoAttach(float delay = 0) {
        if (delay <= 0) {
            clawSensor.enabled = true;
        } else {
            StartCoroutine(DoAutoAttach(delay));
        }
    }

    IEnumerator DoAutoAttach(float delay) {
        yield return new WaitForSeconds(delay);
        clawSensor.enabled = true;
    }

    public void AttachTo(Rigidbody body) {
        // Only one claw joint exists at a time, so the old one is removed first.
        if (claw) Detach();

        claw = gameObject.AddComponent<FixedJoint>();
        // A weaker force from Weaken lets the joint break more easily.
        claw.breakForce = balance.catClingForce;
        claw.enablePreprocessing = false;
        claw.connectedBody = body;
        cat.OnPawAttach(body);
    }

    public void Detach() {
        if (claw) cat.OnPawDetach(claw.connectedBody);
        Destroy(claw);
    }

    public void Weaken() {
        if (claw) {
            claw.breakForce = balance.weakCatClingForce;
        }
    }

    void OnTriggerEnter(Collider other) {
        var ballable = other.transform.root.GetComponent<Ballable>();
        // Ignores colliders whose root is this paw's own cat.
        if (ballable == cat) return;
        if (cat.isMidair) cat.Land(other);
        if (!ballable) return;
        AttachTo(other.attachedRigidbody);
        clawSensor.enabled = false;
    }

    void OnJointBreak(float breakForce) {
        if (claw) cat.OnPawDetach(claw.connectedBody);

        // reset claws
        AutoAttach(0.1f);
    }

    void OnDestroy() {
        if (claw) cat.OnPawDetach(claw.connectedBody);
    }
}
