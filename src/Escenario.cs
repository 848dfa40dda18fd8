using UnityEngine;

public class Escenario : MonoBehaviour
{
    public float Vel = 0.5f;
    public float microaumento = 0.001f;
    public float smooth = 0.1f;    
    public float Paso;
    public float velRot = 0.5f;

    GameObject bola;
    // Start is called before the first frame update
    void Start()
    {
        bola = GameObject.Find("bola_der");
        
    }

    // Update is called once per frame
    void Update()
    {

        // Paso moves a fraction smooth toward totalEnergy each frame. With smooth 0.1 it covers
        // about 10% of the gap per frame, so the change depends on frame rate.
        Paso = Mathf.Lerp(Paso, Nave.totalEnergy, smooth);
        // microaumento keeps the texture scrolling slowly even at zero energy. Reading .material
        // makes a per-instance copy of the material.
        GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(GetComponent<MeshRenderer>().material.mainTextureOffset.x + (Paso*Vel + microaumento)*Time.deltaTime, 0);

        // The wheel spins at a speed proportional to the smoothed energy.
        bola.transform.Rotate(0, 0, velRot*Paso * Time.deltaTime);
         
    }
}
