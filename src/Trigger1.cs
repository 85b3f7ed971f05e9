/*
 * Whenever any collider enters this trigger, turns player about its own y axis by rotationAngle
 * degrees.
 */
using UnityEngine;

public class Trigger1 : MonoBehaviour
{
    public Transform player;
    public float rotationAngle;
    private void OnTriggerEnter(Collider other)
    {
        player.transform.Rotate(0, rotationAngle,0);
    }
}
