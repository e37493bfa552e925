/*
 * Circles the object around the world origin about the vertical axis; at the default 10 degrees
 * per second one lap takes 36 seconds.
 */
using UnityEngine;

public class Orbit : MonoBehaviour {
    public float degreesPerSecond = 10.0f;
    void Update() {
        transform.RotateAround(Vector3.zero, Vector3.up, degreesPerSecond * Time.deltaTime);
    }
}
