using UnityEngine;
using Xunit;

// The engine's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene as the example builds it and plays typed lines on it.
static class Juego
{
    public static void Cargar(string escena)
    {
        Energia.energy1 = Energia.energy2 = Nave.totalEnergy = 0;
        Escenas.Cargar(escena);
    }

    public static void Jugar(string linea) => Program.Ejecutar(linea);

    public static T Buscar<T>(string nombre) => GameObject.Find(nombre).GetComponent<T>();

    // Right after the level loads, both players press their energy button ten times in the
    // first one-second window, which then closes: 10 each, 20 in all.
    public static void Pedalear()
    {
        for (int i = 0; i < 10; i++) Jugar("5 energy1 energy2");
        Jugar("2");
    }
}
