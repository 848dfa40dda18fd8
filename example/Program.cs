// The start: it does the engine's part for the game's scripts. It loads EscenaInicial and runs
// frames from the lines typed on standard input: "[N] token..." runs N frames (one if N is left
// out); a token "name" is a button that goes down on the first of them and stays held, and
// "name=value" holds an axis at that value.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    static string escena;

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Escenas.Cargar("EscenaInicial");
        Console.WriteLine("scene " + (escena = Engine.scene));
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            Ejecutar(linea);
            Console.WriteLine(Estado());
        }
    }

    public static void Ejecutar(string linea)
    {
        var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (partes.Count > 0 && int.TryParse(partes[0], out var n))
        {
            frames = n;
            partes.RemoveAt(0);
        }
        var ejes = partes.Where(p => p.Contains('=')).Select(p => p.Split('='))
            .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
        Input.Set(partes.Where(p => !p.Contains('=')), ejes);
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            if (Engine.scene != escena) Console.WriteLine("scene " + (escena = Engine.scene));
        }
    }

    // The time, the scene, the fade and, in the level, the ship, the crew, the enemies, both players
    // and the character.
    static string Estado()
    {
        var estado = $"t={Time.time:F2} scene={Engine.scene} alpha={GameObject.Find("FadeOut").GetComponent<Fadeout>().N.color.a:F2}";
        var nave = GameObject.Find("Nave")?.GetComponent<Nave>();
        if (nave == null) return estado;
        return estado + $" hull={nave.resistencia} energy={Nave.totalEnergy} tiempoRestante={nave.tiempoRestante:F1}"
            + $" crew={GameObject.FindGameObjectsWithTag("Hamster").Length} enemies={GameObject.FindGameObjectsWithTag("Enemigo").Length}"
            + $" p1={GameObject.Find("Jugador1").transform.position} p2={GameObject.Find("Jugador2").transform.position}"
            + $" personaje={GameObject.Find("Personaje").transform.position}";
    }
}
