/*
 * Drives an enemy that flies toward where the object named Nave stood at spawn and stops within
 * distanciaNave. Once it is inside a ZonaDeGuerra trigger, it shoots from Cañon at fixed
 * intervals. Touching another Enemigo puts it into a sideways mode that ignores the target. Hits
 * tagged Bala lower resistencia, the hit that takes it to zero spawns Explos, and the next Update
 * destroys the object.
 */
using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public float velMov = 0.1f;
    public int resistencia = 3;
    public float velRot = 0.2f;
    Rigidbody r;

    Vector3 Objetivo;
    public float frecuenciaDisparo = 2f;
    float ultimoDisparo;
    public float velocidadDisparo = 0.2f;
    public float distanciaNave = 0.25f;

    bool dispara, naveAmiga = false;
    bool quieto = false;
    public bool direccion;
    public GameObject Bala;
    public GameObject Explos;
    public Transform Cañon;

    
    // Start is called before the first frame update
    void Start()
    {

        r = GetComponent<Rigidbody>();

        // The target is read only once, so the enemy never follows the ship if the ship moves
        // later.
        Objetivo = GameObject.Find("Nave").transform.position;    
        
      
    }

    // Update is called once per frame
    void Update()
    {
        if (!naveAmiga)
        {
            if (Vector3.Distance(transform.position, Objetivo) < distanciaNave)
            {
                r.velocity = Vector3.zero;
                quieto = true;
            }
            else
            {
                Vector3 objetivo1 = new Vector3(Objetivo.x, transform.position.y, Objetivo.z);

                // Speed grows with distance, because the offset is scaled by distance times
                // velMov. The drift uses integer division: a totalEnergy of 6 gives 0, and 10
                // gives 1 unit per second toward negative x.
                r.velocity = (objetivo1 - transform.position) * (Vector3.Distance(transform.position, Objetivo) * velMov) - new Vector3(Nave.totalEnergy / 7, 0, 0);
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(Objetivo - transform.position), velRot);
                quieto = false;
            }
        }
        else
        {
            if (direccion) {

                r.velocity = transform.right * velMov * 15;
            }
            else { r.velocity = -transform.right * velMov * 15; }
           

        }

        if (resistencia <= 0) {
            Destroy(this.gameObject);
        }
    }
    

    private void FixedUpdate()
    {
        // dispara is never cleared, so after one frame in the war zone only being stopped and the
        // interval gate the shots. ultimoDisparo starts at 0, so the first shot waits until
        // Time.time passes frecuenciaDisparo.
        if (!naveAmiga && dispara && quieto && Time.time - ultimoDisparo > frecuenciaDisparo)
        {
            GameObject B = Instantiate(this.Bala);
            B.transform.position = Cañon.transform.position;
            B.transform.rotation = Cañon.transform.rotation;
            B.GetComponent<Rigidbody>().velocity = transform.forward * velocidadDisparo;

            ultimoDisparo = Time.time;


        }
    }


    void OnTriggerStay(Collider c)
    {
        if (c.tag == "ZonaDeGuerra")
        {
            dispara = true;    
        }

        if (c.gameObject.tag =="Enemigo") {
            naveAmiga = true;   
            direccion = true;
            // The other enemy gets the opposite flag, so the two move along their right axes in
            // opposite senses.
            c.GetComponent<Enemigo>().direccion = !direccion;
        }
       
      

    }

    private void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.tag == "Bala")
        {
            resistencia -= 1;
           
            if (resistencia <= 0)
            {
                GameObject EX = Instantiate(Explos);
                EX.transform.position = transform.position;
                EX.transform.rotation = transform.rotation;

            }
        }
    }
    private void OnTriggerExit(Collider c)
    {
        if (c.gameObject.tag == "Enemigo")
        {
            naveAmiga = false;
        }
    }
}
