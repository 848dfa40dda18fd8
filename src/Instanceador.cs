using UnityEngine;

/// <summary>
/// Spawns enemies at one of six points chosen at random, offset sideways by up to Xmax, and faster
/// as the level goes on.
/// </summary>
public class Instanceador : MonoBehaviour
{
    public GameObject Enemigo;
    public float frecuenciaEnemigo = 2f;
    float ultimoEnemigo;
    float x; 
    public float Xmax = 5f;


    public Transform punto1, punto2, punto3, punto4, punto5, punto6;
    float frecuenciaInicial;
    

    // Start is called before the first frame update
    void Start()
    {

        frecuenciaInicial = frecuenciaEnemigo;
    }

    // Update is called once per frame
    void Update()
    {
        // The interval shrinks by one second across the level: with a start of 2 it is 2 at
        // tiempoRestante 500 and 1 at 0. This assumes the starting time is 500.
        frecuenciaEnemigo = frecuenciaInicial - (1 - (GameObject.Find("Nave").GetComponent<Nave>().tiempoRestante / 500)); 

        if (Time.time - ultimoEnemigo > frecuenciaEnemigo)
        {
            Transform punto;
            // Random.Range with ints excludes the upper bound, so numPunto is 0–5 and the default
            // case never runs.
            int numPunto = Random.Range(0, 6);
            switch (numPunto) { 
            
                case 0:
                    punto = punto1;
                    break;
                case 1:
                    punto = punto2;
                    break;
                case 2: 
                    punto = punto3;
                    break;
                case 3:
                    punto = punto4;
                    break;
                case 4:
                    punto = punto5;
                    break;
                case 5:
                    punto = punto6;
                    break;
                default:
                    punto = punto1; 
                    break;
                        }
            x = Random.Range(-Xmax, Xmax);
            GameObject E = Instantiate(this.Enemigo);
            E.transform.rotation = punto.rotation;
            // The sideways offset runs along the point's local right axis, in [-Xmax, Xmax].
            E.transform.position = punto.position + punto.right*x;
            // Enemies are parented to the spawner and move with it.
            E.transform.SetParent(this.transform);
            
            
            ultimoEnemigo = Time.time;
        }
    }
}
