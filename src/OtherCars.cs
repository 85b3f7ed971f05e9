/*
 * Each physics step, moves this object forward along its own z axis at 5 units per second, and
 * stops it for good once it hits something tagged Porsche356.
 */
using UnityEngine;

public class OtherCars : MonoBehaviour
{
    private float _moveSpeed = 5f;// скорость 

    void FixedUpdate()
    {
        gameObject.transform.Translate(new Vector3(0, 0, _moveSpeed) * Time.deltaTime, Space.Self);
    }

    private void OnCollisionEnter(Collision collision) 
    {
        if (collision.gameObject.tag == "Porsche356")
        {
            _moveSpeed = 0;
        }
    }

    
}
