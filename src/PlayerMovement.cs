using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private float _moveSpeed =12f;// скорость 
    private float _rotateSpeed =100f;// скорость поворота
    private Rigidbody _rd;

    void Awake()
    {
        _rd = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.W))//если нажата кнопка W
        {
            // Transform is moved directly; at 12 units per second and a 0.02 s step that is 0.24
            // units per step.
            gameObject.transform.Translate(new Vector3(0, 0, _moveSpeed) * Time.deltaTime, Space.Self);
            //движение 
            if (Input.GetKey(KeyCode.A))//если нажата клавиша А
            {
                gameObject.transform.Rotate(new Vector3(0, -_rotateSpeed, 0) * Time.deltaTime, Space.Self);//поворот
                
            }
            if (Input.GetKey(KeyCode.D))//если нажата клавиша D и при этом есть движение вперед
            { 
                gameObject.transform.Rotate(new Vector3(0, _rotateSpeed, 0) * Time.deltaTime, Space.Self);//поворот
            }
        }

        // Reverse inverts A and D like a real car. W and S held together cancel the motion, but
        // the turns also cancel.
        if (Input.GetKey(KeyCode.S))//если нажата кнопка S
        {
            gameObject.transform.Translate(new Vector3(0, 0, -_moveSpeed) * Time.deltaTime, Space.Self);
            //движение 
            if (Input.GetKey(KeyCode.A))//если нажата клавиша А
            {
                gameObject.transform.Rotate(new Vector3(0, _rotateSpeed, 0) * Time.deltaTime, Space.Self);//поворот
            }
            if (Input.GetKey(KeyCode.D))//если нажата клавиша D 
            {
                gameObject.transform.Rotate(new Vector3(0, -_rotateSpeed, 0) * Time.deltaTime, Space.Self);//поворот
                
            }
        }
    }
}
