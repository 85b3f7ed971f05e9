/*
 * Each physics step, moves this object smoothly toward a point that is fixed in Player's local
 * space, and turns it smoothly to face Player.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] private Transform Player;
    private Vector3 _offset = new Vector3(-0.22f,1f,-5f); //позиция камеры 
    private float speed = 10;// скорость плавного перемещения камеры за машиной 
    
    private void FixedUpdate()
    {
        Vector3 newPos = Player.TransformPoint(_offset);
        // Inside FixedUpdate, deltaTime is the fixed step. At a 0.02 s step the factor is 10 ×
        // 0.02 = 0.2, so each step closes a fifth of the remaining gap.
        transform.position = Vector3.Lerp(transform.position,newPos,speed*Time.deltaTime);
        Quaternion targetRot = Quaternion.LookRotation(Player.position - transform.position,Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation,targetRot,speed*Time.deltaTime);
    }
}
