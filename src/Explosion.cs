using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float tiempoMuerte = 0.5f;
    
    // Start is called before the first frame update
    void Start()
    {
        // The object removes itself tiempoMuerte seconds after it is spawned.
        Destroy(this.gameObject, tiempoMuerte);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
