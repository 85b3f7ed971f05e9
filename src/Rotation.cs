/*
 * Spins this object about the x axis at rotationSpeed degrees per second by adding to an angle and
 * overwriting the whole rotation.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotationSpeed = 50f;
    private float angle;

    void Update()
    {
        Quaternion newRotation = Quaternion.Euler(angle += rotationSpeed * Time.deltaTime, 0f, 0f);
        transform.rotation = newRotation;
    }
}
