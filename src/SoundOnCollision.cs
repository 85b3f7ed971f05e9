using UnityEngine;

public class SoundOnCollision : MonoBehaviour
{
    public AudioSource AudioSource;

    
    private void OnCollisionEnter(Collision collision)
    { 
            // An impulse of 10 gives full volume; AudioSource clamps anything above 1.
            AudioSource.volume = collision.impulse.magnitude*0.1f;//зависимость громкости звука от импульса коллизии 
            AudioSource.Play(); //воспроизведение звука из аудиосорса
    }
    
}
