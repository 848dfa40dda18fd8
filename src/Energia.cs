/*
 * Counts presses of the energy button for indice in one-second windows while the collider named
 * bola_der is inside this trigger. The count goes to energy1 when indice is "1" and to energy2 for
 * any other indice. Nave.totalEnergy is their sum, so 6 and 4 presses give 10.
 */
using UnityEngine;

public class Energia : MonoBehaviour
{
    public int avanzar;
    public bool enbola;
    public static int energy1, energy2;
    float tiempoA;
    public string indice;

    private void OnTriggerEnter(Collider c)
    {
        if (c.name == "bola_der")
        {
            // Stamping ultimaResta starts Nave's countdown of tiempoRestante.
            GameObject.Find("Nave").GetComponent<Nave>().ultimaResta = Time.time;
            tiempoA = Time.time;
            enbola = true;
        }

    }

    private void OnTriggerStay(Collider c)
    {
        if (c.name == "bola_der")
        {
            enbola = true;

        }
    }

    private void OnTriggerExit(Collider c)
    {
        if (c.name == "bola_der")
        {
            enbola = false;
        }
    }

     void Update()
    {
        if (enbola) {
            // The window restarts each time it closes, so the count is published once per second.
            if (Time.time - tiempoA < 1)
            {
                if (Input.GetButtonDown("energy" + indice))
                {
                 avanzar ++;
                }
            }
            else
            {
                if (indice == "1")
                {
                    energy1 = avanzar;
                }
                else { 
                
                energy2 = avanzar;
                
                }
                avanzar = 0;
                tiempoA = Time.time;
                Nave.totalEnergy = energy1 + energy2;
            }

        }
        else {
            // Leaving the ball zeroes only this player's share, and does so at once.
            if (indice == "1")
            {
                energy1 = 0;
            }
            else
            {

                energy2 = 0;

            }
            Nave.totalEnergy = energy1 + energy2;
        }
            

    }
    
}
