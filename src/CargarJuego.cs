using UnityEngine;
using UnityEngine.SceneManagement;

public class CargarJuego : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("energy1") || Input.GetButtonDown("energy2"))
        {
        // Either player's energy button starts the fade; the scene changes only once Fadeout
        // reports salir, so the fade always finishes first.
        GameObject.Find("FadeOut").GetComponent<Fadeout>().apagar = true;
        }
        // This runs every frame, so a FadeOut object missing from the scene throws here even when
        // no button was pressed.
        if (GameObject.Find("FadeOut").GetComponent<Fadeout>().salir) 
        {
            SceneManager.LoadScene("EscenaInicial");
        }
        

    }
}
