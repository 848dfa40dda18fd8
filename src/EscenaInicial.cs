using UnityEngine;
using UnityEngine.SceneManagement;
public class EscenaInicial : MonoBehaviour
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
            GameObject.Find("FadeOut").GetComponent<Fadeout>().apagar = true;
        }
        // GameObject.Find runs every frame; the scene loads only after the fade to black has
        // completed.
        if (GameObject.Find("FadeOut").GetComponent<Fadeout>().salir) {
            SceneManager.LoadScene("Cortinilla");
        }
    }
}
