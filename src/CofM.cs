/*
 * On Awake, sets the Rigidbody's center of mass from a marker transform's local position scaled by
 * this object's scale, and draws that point as a red sphere in the editor.
 */
using UnityEngine;

public class CofM : MonoBehaviour
{
    public Transform centerOfMassTransform;

    void Awake()
    {
        GetComponent<Rigidbody>().centerOfMass = Vector3.Scale(centerOfMassTransform.localPosition, transform.localScale);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(GetComponent<Rigidbody>().worldCenterOfMass, 0.1f);
    }
} 
