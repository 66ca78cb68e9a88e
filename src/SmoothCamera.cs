/*
 * Each LateUpdate, once objects have moved, the camera eases toward a point height above and
 * distance behind, or ahead of, the target in the target's own axes. It then turns to face the
 * target. With stickToTarget set, it copies the target's pose exactly.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour {
    public Transform target;
    public bool stickToTarget;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public bool followBehind = true;
    public float rotationDamping = 10.0f;


    void LateUpdate() {
        if (!stickToTarget) {
            Vector3 wantedPosition;
            if (followBehind)
                wantedPosition = target.TransformPoint(0, height, -distance);
            else
                wantedPosition = target.TransformPoint(0, height, distance);

            // Lerp by deltaTime times damping closes a fixed share of the gap each frame: at 60
            // fps with damping 5, about 8%.
            transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
            if (smoothRotation) {
                Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
            } else transform.LookAt(target, target.up);
        } else {
            transform.position = target.transform.position;
            transform.rotation = target.transform.rotation;
        }

    }
}
