using UnityEngine;
using UnityEngine.UI;
public class Playeraux : MonoBehaviour
{
    public float speed = 1f;
    public float rotspeed = 1f;

    Rigidbody rb;
    public string indice;

    public float valorMinY = -100f;

    Animator A;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        if (GetComponent<Animator>()!= null)
        {
            A = GetComponent<Animator>();
        }
    }

    void FixedUpdate()
    {
        // Stick input under 0.2 on both axes counts as idle, which filters out stick drift.
        if (Mathf.Abs(Input.GetAxis("Horizontal"+indice))>0.2 || Mathf.Abs(Input.GetAxis("Vertical"+indice)) > 0.2 ) 
        {
            rb.velocity = new Vector3(Input.GetAxis("Horizontal" + indice)*speed, rb.velocity.y, Input.GetAxis("Vertical" + indice)*speed);
            
            // Only the horizontal velocity turns the player, so falling or jumping does not tilt
            // it. A falling body with zero horizontal input does not reach this line.
            transform.rotation = Quaternion.LookRotation(new Vector3(rb.velocity.x, 0, rb.velocity.z));
            if (A!= null) 
            {
                A.SetTrigger("Camina");
            }
          
        }
        else { rb.velocity = new Vector3(0,rb.velocity.y,0);
            if (A != null)
            {
                A.SetTrigger("Idle");
            }


        } 
        
    }

    // Update is called once per frame
    void Update()
    {
        // The respawn effect is triggered 100 units before the teleport, so the particles are
        // already showing when the player reappears.
        if (transform.position.y < valorMinY+100) {
            GameObject.Find("Respawn").GetComponent<Respaw>().activo = true;

        }
        if (transform.position.y < valorMinY)
        {
            // This needs an object named "Respawn" in the scene.
            transform.position = GameObject.Find("Respawn").transform.position;
            
        }
       

    }
}
