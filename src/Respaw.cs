using UnityEngine;

public class Respaw : MonoBehaviour
{
    public bool activo;
    public GameObject particulas;
    public float tiempoActivacion=2f;

    float ultimoActivo;
    // Start is called before the first frame update
    void Start()
    {
        particulas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (activo) { 
                     // activo works as a one-shot trigger: each raise restarts the
                     // tiempoActivacion window during which the particles stay visible.
                     ultimoActivo = Time.time;
                     particulas.SetActive(true);
                    activo= false;
        }
        if (Time.time - ultimoActivo > tiempoActivacion)
        {
            particulas.SetActive(false);
        }
     


    }
}
