using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotationSpeed = 50f;

    void Update()
    {
        // Only the X angle is kept; Y and Z are reset to zero every frame.
        Quaternion newRotation = Quaternion.Euler(transform.rotation.eulerAngles.x + rotationSpeed * Time.deltaTime, 0f, 0f);
        transform.rotation = newRotation;
    }
}
