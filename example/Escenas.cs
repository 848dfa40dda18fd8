// The scenes the scripts load by name, built out of the real scripts. Scene files are not here:
// the values set below stand where the editor would set them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each named scene in code: it makes GameObjects, attaches the game's scripts and sets the
/// fields an editor would set. Cargar installs Construir as the engine's scene builder before
/// loading, so later scene changes are built here too. Every scene gets a black fade image first;
/// the name then picks Cortinilla, Nivel or a single script. Nivel wires the ship, crew, wheel,
/// players, enemy, spawner and camera. Objects passed to Engine.Prefab leave the live list and act
/// only through copies made with Instantiate.
/// </summary>
public static class Escenas
{
    public static void Cargar(string nombre)
    {
        // Engine.Load calls builder straight away, so it has to be set first; leaving it set also
        // covers scenes loaded later by name.
        Engine.builder = Construir;
        Engine.Load(nombre);
    }

    static void Construir(string nombre)
    {
        // Every scene starts black and fades in.
        var fundido = new GameObject("FadeOut", typeof(RectTransform));
        var fade = fundido.AddComponent<Fadeout>();
        fade.N = fundido.AddComponent<Image>();
        fade.N.color = new Color(0, 0, 0, 1);
        // Names are compared exactly, so "Escena 1" needs its space; a name that matches none of
        // these lines gives a scene with only the fade.
        if (nombre == "EscenaInicial") new GameObject("Titulo").AddComponent<EscenaInicial>();
        if (nombre == "Gana" || nombre == "Pierde") new GameObject(nombre).AddComponent<CargarJuego>();
        if (nombre == "Cortinilla") Cortinilla();
        if (nombre == "Escena 1") Nivel();
    }

    static void Cortinilla()
    {
        var pantalla = new GameObject("Pantalla");
        // The movie's duration and the intro clip's length are both 4 seconds of Time.time.
        pantalla.AddComponent<MeshRenderer>().material = new Material { mainTexture = new MovieTexture { duration = 4 } };
        pantalla.AddComponent<AudioSource>().clip = Sonido("Intro", 4);
        pantalla.AddComponent<Video>();
    }

    static void Nivel()
    {
        // The ship at the centre, and its HUD.
        var nave = Objeto("Nave", Vector3.zero).AddComponent<Nave>();
        Esfera(nave.gameObject, 4);
        nave.duracionNivel = 0.3f;
        nave.Barra = new GameObject("Barra", typeof(RectTransform)).transform;
        nave.Navecita = new GameObject("Navecita", typeof(RectTransform)).AddComponent<Image>();
        nave.Propulsores = Objeto("Propulsores", new Vector3(-4, 0, 0), nave.transform);
        nave.Explosion = Explosion();
        nave.Caras = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            nave.Caras[i] = new GameObject("Cara" + i);
            nave.Caras[i].SetActive(false);
        }

        // The crew, each walking a loop of three waypoints on deck.
        for (int i = 0; i < 5; i++)
        {
            // For i = 0 to 4 this gives x = -3, -1.5, 0, 1.5 and 3, so the crew stand 1.5 apart
            // across the deck.
            float x = -3 + 1.5f * i;
            var hamster = Objeto("Hamster" + i, new Vector3(x, 0, -2), nave.transform, "Hamster").AddComponent<Hamsters>();
            hamster.gameObject.AddComponent<Rigidbody>();
            // The waypoints are children of the ship, not of the hamster, so they stay put while
            // the hamster walks; the first one is its starting position.
            hamster.puntos = new[] { new Vector3(x, 0, -2), new Vector3(x, 0, 2), new Vector3(x + 1, 0, 0) }
                .Select(p => Objeto("Punto", p, nave.transform).transform).ToArray();
            // The smoke follows the hamster and starts hidden.
            hamster.Humo = Objeto("Humo", hamster.transform.position, hamster.transform);
            hamster.Humo.SetActive(false);
            var voz = Objeto("Voz", hamster.transform.position, hamster.transform).AddComponent<AudioObject>();
            voz.MusicSource = voz.gameObject.AddComponent<AudioSource>();
            voz.MusicClip = Sonido("Grito", 1);
        }

        // The wheel, with room for both players.
        var bola = Objeto("bola_der", new Vector3(2, 0, 0));
        // A trigger, so the players inside it get trigger messages instead of a single collision.
        Esfera(bola, 1.5f, true);
        var rueda = bola.AddComponent<Audiobola>();
        rueda.MusicSource = bola.AddComponent<AudioSource>();
        rueda.MusicClip = Sonido("Rueda", 1);

        var fondo = Objeto("Fondo", new Vector3(0, -5, 20));
        fondo.AddComponent<MeshRenderer>().material = new Material { mainTexture = new Texture() };
        fondo.AddComponent<Escenario>();

        var respawn = Objeto("Respawn", new Vector3(0, 3, 0)).AddComponent<Respaw>();
        respawn.particulas = Objeto("Particulas", respawn.transform.position, respawn.transform);

        // The two players, inside the wheel.
        foreach (var indice in new[] { "1", "2" })
        {
            // Player 1 is at x = 1.5 and player 2 at x = 2.5, both within the wheel's radius of
            // 1.5 about x = 2.
            var jugador = Objeto("Jugador" + indice, new Vector3(indice == "1" ? 1.5f : 2.5f, 0, 0));
            jugador.AddComponent<Rigidbody>();
            jugador.AddComponent<Animator>();
            Esfera(jugador, 0.5f);
            var mover = jugador.AddComponent<Playeraux>();
            mover.indice = indice;
            mover.speed = 3;
            jugador.AddComponent<Energia>().indice = indice;
            var arma = jugador.AddComponent<Press_Space_to_Fire>();
            arma.indice = indice;
            // The emitter is parented to the player, one unit ahead along +z, so it follows the
            // player.
            arma.Bullet_Emitter = Objeto("Emisor", jugador.transform.position + Vector3.forward, jugador.transform);
            arma.Bullet = Bala("Bala");
            arma.Bullet_Forward_Force = 1000;
            var sonido = jugador.AddComponent<AudioManager>();
            sonido.indice = indice;
            sonido.MusicSource = jugador.AddComponent<AudioSource>();
            sonido.MusicClip = Sonido("Disparo" + indice, 0.5f);
        }

        var personaje = Objeto("Personaje", new Vector3(-2, 0, 3));
        personaje.AddComponent<CharacterController>();
        personaje.AddComponent<Player>();

        // A trigger sphere of radius 14 about the ship.
        Esfera(Objeto("ZonaDeGuerra", Vector3.zero, null, "ZonaDeGuerra"), 14, true);

        // The enemy: a solid and a trigger collider, and its cannon in front.
        var enemigo = Objeto("Enemigo", Vector3.zero, null, "Enemigo");
        enemigo.AddComponent<Rigidbody>();
        Esfera(enemigo, 1.5f);
        Esfera(enemigo, 1.5f, true);
        var e = enemigo.AddComponent<Enemigo>();
        e.velMov = 0.01f;
        e.distanciaNave = 10;
        e.frecuenciaDisparo = 20;
        e.velocidadDisparo = 10;
        e.Cañon = Objeto("Cañon", new Vector3(0, 0, 2), enemigo.transform).transform;
        e.Bala = Bala("BalaEnemiga");
        e.Explos = Explosion();
        // This takes the enemy and its cannon out of play; only copies made by the spawner act.
        // Its bullet and explosion are separate prefabs outside its tree, so every copy keeps
        // pointing at those same two.
        Engine.Prefab(enemigo);

        // Six points on a ring about the ship, each facing it.
        var spawner = Objeto("Instanceador", Vector3.zero).AddComponent<Instanceador>();
        spawner.Enemigo = enemigo;
        spawner.frecuenciaEnemigo = 10;
        var puntos = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            // The angle steps by 60 degrees on a radius of 30: i = 0 gives (30, 0, 0), and i = 1
            // gives about (15, 0, 25.98).
            var p = new Vector3(30 * MathF.Cos(i * MathF.PI / 3), 0, 30 * MathF.Sin(i * MathF.PI / 3));
            puntos[i] = Objeto("Punto" + (i + 1), p, spawner.transform).transform;
            // LookRotation(-p) turns the point's forward toward the origin, where the ship is.
            puntos[i].rotation = Quaternion.LookRotation(-p);
        }
        (spawner.punto1, spawner.punto2, spawner.punto3) = (puntos[0], puntos[1], puntos[2]);
        (spawner.punto4, spawner.punto5, spawner.punto6) = (puntos[3], puntos[4], puntos[5]);

        // The MainCamera tag is what Camera.main looks for.
        var camara = Objeto("Camara", new Vector3(0, 10, -15), null, "MainCamera");
        camara.AddComponent<Camera>();
        camara.AddComponent<movCam>();
    }

    /// <summary>
    /// The tag is set before parenting, and the parent is set before the position, so the position
    /// given is always a world position.
    /// </summary>
    static GameObject Objeto(string nombre, Vector3 posicion, Transform padre = null, string tag = "Untagged")
    {
        var o = new GameObject(nombre) { tag = tag };
        o.transform.SetParent(padre);
        o.transform.position = posicion;
        return o;
    }

    /// <summary>
    /// Each call adds a separate collider, so an object can carry several spheres.
    /// </summary>
    static void Esfera(GameObject o, float radio, bool trigger = false)
    {
        var c = o.AddComponent<Collider>();
        c.radius = radio;
        c.isTrigger = trigger;
    }

    /// <summary>
    /// A clip holds only a name and a length in seconds; AudioSource compares that length with
    /// Time.time.
    /// </summary>
    static AudioClip Sonido(string nombre, float duracion) => new AudioClip { name = nombre, length = duracion };

    static GameObject Bala(string tag)
    {
        // The object's name equals its tag, so the bullets can be found both by name and by tag.
        var bala = Objeto(tag, Vector3.zero, null, tag);
        bala.AddComponent<Rigidbody>();
        Esfera(bala, 0.3f);
        Engine.Prefab(bala);
        return bala;
    }

    static GameObject Explosion()
    {
        var explosion = new GameObject("Explosion");
        explosion.AddComponent<Explosion>();
        Engine.Prefab(explosion);
        return explosion;
    }
}
