/*
 * Plays the material's movie texture together with its AudioSource. When the movie stops or either
 * energy button is pressed, it starts the FadeOut fade, and once the screen is fully dark it loads
 * Escena 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Video : MonoBehaviour
{
    Renderer r;
    MovieTexture m;

    AudioSource A;
    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Renderer>();
        m = (MovieTexture)r.material.mainTexture;

        A = GetComponent<AudioSource>();
        m.Play();
        A.Play();
        

    }

    // Update is called once per frame
    void Update()
    {
        if (!m.isPlaying || Input.GetButtonDown("energy1") || Input.GetButtonDown("energy2")) {
            GameObject.Find("FadeOut").GetComponent<Fadeout>().apagar = true;
        }
        if (GameObject.Find("FadeOut").GetComponent<Fadeout>().salir) 
        {
            SceneManager.LoadScene("Escena 1");
        }
    }
}
