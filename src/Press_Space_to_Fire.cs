/*
 * Fires a bullet when the Fire button for indice is pressed.
 */
using UnityEngine;

public class Press_Space_to_Fire : MonoBehaviour
{
    public GameObject Bullet_Emitter;
    public GameObject Bullet;
    public float Bullet_Forward_Force;
    public string indice;
    

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire"+indice))
        {
            GameObject Temporary_Bullet_Handler = Instantiate(Bullet,Bullet_Emitter.transform.position, Bullet_Emitter.transform.rotation);
            
            // The copy is given a quarter turn about its x axis, but the push uses this object's
            // forward, not the emitter's.
            Temporary_Bullet_Handler.transform.Rotate(Vector3.left * 90);
            Rigidbody Temporary_RigidBody = Temporary_Bullet_Handler.GetComponent<Rigidbody>();
           Temporary_RigidBody.AddForce(transform.forward * Bullet_Forward_Force);

            // Each bullet is removed ten seconds after it is fired.
            Destroy(Temporary_Bullet_Handler, 10.0f);
        }
    }
}
