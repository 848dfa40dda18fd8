/*
 * Holds the ship's shared state: totalEnergy written by Energia, the hull points and the level
 * timer. The hull starts at ten per object tagged Hamster and is shown on Barra. Enemy bullets
 * lower it by two and, at set values, kill a hamster. The timer runs down faster with more energy,
 * and the level ends through the FadeOut fade: a loss at zero hull, a win at zero time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Nave : MonoBehaviour
{
    public float resistencia;
    GameObject[] HamstersL;
    public Transform Barra;
    public GameObject[] Caras;
    public static int totalEnergy;
    float resistenciaInicial;
    public float ultimaResta;
    public GameObject Explosion;
    public Image Navecita;
    public float tiempoRestante = 500f;
    public float duracionNivel = 1f;
    public int inte = 2;
    public GameObject Propulsores;
    // Start is called before the first frame update
    void Start()
    {
       HamstersL = GameObject.FindGameObjectsWithTag("Hamster");
       resistencia = HamstersL.Length*10;
       resistenciaInicial = resistencia;
    }

    // Update is called once per frame
    void Update()
    {
        Propulsores.SetActive(totalEnergy > 0);
        if (resistencia / resistenciaInicial >=0)
        {
            
            Barra.localScale = new Vector3(resistencia/resistenciaInicial, 1, 1);
        }
       // Once Energia stamps ultimaResta, this block resets it every frame, so the timer keeps
       // running as long as frames come less than a second apart.
       if(Time.time - ultimaResta < 1)
        {
            // With totalEnergy 8 and duracionNivel 1, the timer drops by 2 per second.
            tiempoRestante -= totalEnergy / (4*duracionNivel) *Time.deltaTime;
            ultimaResta = Time.time;
        }

        if (resistencia <= 0)
        {
            GameObject.Find("FadeOut").GetComponent<Fadeout>().apagar = true;
            if (GameObject.Find("FadeOut").GetComponent<Fadeout>().salir)
            {
                SceneManager.LoadScene("Pierde");
            }

        }
        else if (tiempoRestante <= 0)
        {
            GameObject.Find("FadeOut").GetComponent<Fadeout>().apagar = true;
            if (GameObject.Find("FadeOut").GetComponent<Fadeout>().salir)
            {
                SceneManager.LoadScene("Gana");
            }

        }
            // A tiempoRestante of 500 puts the marker at 0, and 0 puts it at 400.
            Navecita.rectTransform.localPosition = new Vector3(400 - tiempoRestante * 0.8f, 0,0);   

       
    }
   

    private void OnCollisionEnter(Collision c)
    {
        if (c.gameObject.tag == "BalaEnemiga")
        {
            resistencia -= 2;
            Camera.main.GetComponent<movCam>().Temblar(inte);
            // Five hamsters start the hull at 50. Hits that leave 42, 32, 22, 12 or zero each kill
            // the last tagged hamster and show the face at that index.
            if (resistencia == 42 || resistencia == 32 || resistencia == 22 || resistencia == 12 || resistencia <= 0 )
            {
                HamstersL = GameObject.FindGameObjectsWithTag("Hamster");

                if (HamstersL.Length > 0) { 
                HamstersL[HamstersL.Length - 1].GetComponent<Hamsters>().muerto = true;
                GameObject ExpP = Instantiate(Explosion);
                ExpP.transform.position = HamstersL[HamstersL.Length - 1].transform.position;
                ExpP.transform.rotation = HamstersL[HamstersL.Length-1].transform.rotation;
                Caras[HamstersL.Length - 1].SetActive(true);
                }

            }
        }
    }
}
