/*
 * Shakes the camera sideways for three frames after each Temblar call, then puts it back at its
 * starting local position.
 */
using UnityEngine;

public class movCam : MonoBehaviour
{

    Vector3 posINI;

    public float intensidad;

    float x;

    public bool activar = true;
    bool xMov = false;

    int ciclo;
    // Start is called before the first frame update
    void Start()
    {
        posINI = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (activar) { 
        temblor();
        }
        // Before any call, ciclo stays 0 and intensidad is 0, so nothing moves.
        if (ciclo > 2)
        {
            activar = false;
            transform.localPosition = posINI;
        }
        else { activar = true; }
    }
    public void Temblar(int inten) 
    {
        ciclo = 0;
        intensidad = inten;
    }
    
    void temblor()
    {
        if (intensidad > 0)
        {

            xMov = !xMov;
            if (xMov)
            {
                // With intensidad 2 at 60 frames per second the offset is about 0.0067, and
                // because xMov keeps flipping, successive frames alternate sides.
                x = intensidad * Time.deltaTime * 0.2f;
            }
            else { x = -intensidad * Time.deltaTime * 0.2f; }
            transform.localPosition = new Vector3(posINI.x + x, posINI.y, posINI.z);
            ciclo++;


        }
    }
}
