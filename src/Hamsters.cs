/*
 * Moves a hamster around the puntos waypoints in a loop at constant speed, turning toward the
 * current waypoint, until muerto is set; Nave sets it on heavy damage. Then the hamster is flung
 * once up and to the right, shows its smoke and is destroyed after six seconds.
 */
using UnityEngine;

public class Hamsters : MonoBehaviour
{
    public float distancia = 0.5f;
    public float velMov = 1f;
    public Transform[] puntos;
    int indice;

    Rigidbody r;

    public float velRot = 1;

    public bool muerto;
    public GameObject Humo;
    bool lanzado;
    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody>();
    }

    private void FixedUpdate()
    {
        if (!muerto) { 
        if (Vector3.Distance(transform.position, puntos[indice].position) < distancia)
        {
            if (indice < puntos.Length - 1)
            {
                indice++;

            }
            else indice = 0;
        }
        Vector3 objetivo = new Vector3(puntos[indice].position.x, transform.position.y, puntos[indice].position.z);
        r.velocity = ((objetivo - transform.position).normalized )* velMov ;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(puntos[indice].position - transform.position), velRot);
        }
        else 
        { if (!lanzado) {
                r.velocity = (transform.up+transform.right) * velMov * 2;
                Destroy(this.gameObject, 6);
                Humo.SetActive(true);
                // lanzado keeps the launch to one physics step, and after that the body moves on
                // under physics.
                lanzado = true;
            }
        
        }
    }
}
