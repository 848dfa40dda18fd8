/*
 * xUnit tests that load Escena 1 and drive it through the static helpers Cargar, Jugar and Buscar.
 * Jugar is given strings in the host's line form: empty, a frame count such as "30", or a button
 * name such as "Fire1". Each test sets fields or moves objects directly, runs frames, then checks
 * positions, velocities, counts found by tag and sound state. Each frame is 0.02 seconds, so a
 * count of frames converts straight to seconds of Time.time.
 */
using UnityEngine;
using Xunit;
using static Juego;

// Jobs 13 to 18: enemies, shooting, ship hits, crew and sounds in Escena 1.
public class Combate
{
    // Plays until the spawner has made that many enemies, and gives the last of them.
    static Enemigo Esperar(int cuantos)
    {
        // The loop stops after 1000 frames, so it ends even if the spawner falls short. The enemy
        // prefab is not live, so only spawned copies count.
        for (int i = 0; i < 1000 && GameObject.FindGameObjectsWithTag("Enemigo").Length < cuantos; i++) Jugar("");
        // Spawned objects join the end of the live list, so index cuantos - 1 is the newest enemy;
        // the index throws if too few were made.
        return GameObject.FindGameObjectsWithTag("Enemigo")[cuantos - 1].GetComponent<Enemigo>();
    }

    [Fact]
    public void LosEnemigosSalenDeLosPuntosCadaVezAntes()
    {
        Cargar("Escena 1");
        var spawner = Buscar<Instanceador>("Instanceador");
        var primero = Esperar(1).transform;
        float salida = Time.time;
        Assert.Same(spawner.transform, primero.parent);
        var puntos = new[] { spawner.punto1, spawner.punto2, spawner.punto3, spawner.punto4, spawner.punto5, spawner.punto6 };
        Assert.Contains(puntos, p =>
        {
            // In each point's own frame, the enemy must lie on that point's x axis within Xmax and
            // face the same way as the point.
            var local = Quaternion.Inverse(p.rotation) * (primero.position - p.position);
            return Mathf.Abs(local.x) <= spawner.Xmax && Mathf.Abs(local.y) + Mathf.Abs(local.z) < 1e-3f
                && Vector3.Distance(p.forward, primero.forward) < 1e-3f;
        });

        // Halfway through the level the interval is half a second shorter.
        Buscar<Nave>("Nave").tiempoRestante = 250;
        Esperar(2);
        // The second spawn comes 9.5 seconds after the first, 475 frames, half a second under
        // frecuenciaEnemigo's 10; the check is to one decimal place.
        Assert.Equal(9.5f, Time.time - salida, 1);
    }

    [Fact]
    public void ElEnemigoSeAcercaSeParaDisparaYSeApartaDeOtro()
    {
        Cargar("Escena 1");
        var enemigo = Esperar(1);
        var cuerpo = enemigo.GetComponent<Rigidbody>();
        enemigo.frecuenciaDisparo = 1;

        // With the players out of play the energy stays as set: 13/7 takes 1 off x.
        GameObject.Find("Jugador1").SetActive(false);
        GameObject.Find("Jugador2").SetActive(false);
        Nave.totalEnergy = 13;
        Jugar("");
        var p = enemigo.transform.position;
        // At 30 units out in the xz plane with velMov 0.01, the pull toward the ship is a vector
        // of length 30 scaled by 0.3, or 9 units per second.
        var esperada = new Vector3(-p.x, 0, -p.z) * (p.magnitude * enemigo.velMov) - new Vector3(1, 0, 0);
        Assert.True(Vector3.Distance(esperada, cuerpo.velocity) < 1e-3f);
        Nave.totalEnergy = 0;

        // The loop waits until the enemy halts, which has to happen inside distanciaNave.
        for (int i = 0; i < 2000 && cuerpo.velocity.magnitude > 0; i++) Jugar("");
        Assert.True(enemigo.transform.position.magnitude < enemigo.distanciaNave);
        Assert.Empty(GameObject.FindGameObjectsWithTag("BalaEnemiga"));
        Jugar("");
        var bala = GameObject.FindGameObjectsWithTag("BalaEnemiga");
        Assert.Single(bala);
        Assert.True(Vector3.Distance(enemigo.transform.forward * 10, bala[0].GetComponent<Rigidbody>().velocity) < 1e-3f);
        Assert.True(Vector3.Distance(enemigo.Cañon.position, bala[0].transform.position) < 0.3f);
        // 52 frames is 1.04 seconds, just past one shot interval at frecuenciaDisparo 1, so
        // exactly one more bullet is expected.
        Jugar("52");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("BalaEnemiga").Length);

        // A second one on top of it: they slide apart sideways, then go back to their approach.
        var otro = Esperar(2);
        // The second enemy is placed one unit to the first one's right, with the same heading.
        otro.transform.position = enemigo.transform.position + enemigo.transform.right;
        otro.transform.rotation = enemigo.transform.rotation;
        Jugar("");
        Assert.True(Vector3.Distance(cuerpo.velocity, -otro.GetComponent<Rigidbody>().velocity) < 1e-4f);
        // The sideways push is 0.15 along the enemy's own x axis, equal and opposite on the two.
        Assert.Equal(0.15f, Mathf.Abs((Quaternion.Inverse(enemigo.transform.rotation) * cuerpo.velocity).x), 3);
        for (int i = 0; i < 1000 && Vector3.Distance(enemigo.transform.position, otro.transform.position) <= 3; i++) Jugar("");
        p = enemigo.transform.position;
        // Once apart, the enemy is expected to be at rest inside distanciaNave, or otherwise
        // pulled toward the ship as before.
        esperada = p.magnitude < enemigo.distanciaNave ? Vector3.zero : new Vector3(-p.x, 0, -p.z) * (p.magnitude * enemigo.velMov);
        Assert.True(Vector3.Distance(esperada, cuerpo.velocity) < 1e-3f);
    }

    [Fact]
    public void LasBalasDerribanAlEnemigo()
    {
        Cargar("Escena 1");
        var enemigo = Esperar(1);
        // In line with player 1, who faces +z.
        enemigo.transform.position = new Vector3(1.5f, 0, 8);
        enemigo.resistencia = 2;
        Jugar("Fire1");
        var bala = GameObject.Find("Bala");
        // Bullet_Forward_Force is 1000, and AddForce adds force times 0.02, which gives 20 along
        // +z.
        Assert.True(Vector3.Distance(new Vector3(0, 0, 20), bala.GetComponent<Rigidbody>().velocity) < 1e-3f);
        // 30 frames at 20 units per second carries the bullet 12 units, past the enemy at z = 8.
        Jugar("30");
        Assert.Equal(1, enemigo.resistencia);
        Jugar("Fire1");
        Jugar("30");
        Assert.DoesNotContain(enemigo.gameObject, GameObject.FindGameObjectsWithTag("Enemigo"));
        Assert.True(Vector3.Distance(new Vector3(1.5f, 0, 8), GameObject.Find("Explosion").transform.position) < 0.1f);
        Jugar("25");
        Assert.Null(GameObject.Find("Explosion"));
        Jugar("500");
        Assert.Null(GameObject.Find("Bala"));
    }

    [Fact]
    public void LasBalasEnemigasDañanLaNaveYTiranHamsters()
    {
        Cargar("Escena 1");
        Jugar("");
        var nave = Buscar<Nave>("Nave");
        var camara = GameObject.Find("Camara").transform;
        var bala = Buscar<Instanceador>("Instanceador").Enemigo.GetComponent<Enemigo>().Bala;
        // At (0, 0, -4) the bullet is within the ship's radius of 4 plus its own 0.3, so it hits
        // on the next frame.
        Object.Instantiate(bala, new Vector3(0, 0, -4), Quaternion.identity);
        Jugar("");
        Assert.Equal(48, nave.resistencia);
        Assert.NotEqual(0, camara.position.x);
        // The camera shake lasts two frames, after which x is back to 0.
        Jugar("2");
        Assert.Equal(0, camara.position.x);

        // At 42 the last crew member is thrown off.
        nave.resistencia = 44;
        var hamster = Buscar<Hamsters>("Hamster4");
        Object.Instantiate(bala, new Vector3(0, 0, -4), Quaternion.identity);
        Jugar("");
        Assert.True(hamster.muerto && nave.Caras[4].activeSelf && !nave.Caras[3].activeSelf);
        Assert.True(Vector3.Distance(hamster.transform.position, GameObject.Find("Explosion").transform.position) < 0.1f);
        Jugar("");
        Assert.True(hamster.Humo.activeSelf && hamster.GetComponent<Rigidbody>().velocity.y > 0);
        // After 300 frames, 6 seconds, the thrown hamster is gone and four crew remain.
        Jugar("300");
        Assert.Null(GameObject.Find("Hamster4"));
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Hamster").Length);
    }

    [Fact]
    public void LosHamstersDanVueltasPorSusPuntos()
    {
        Cargar("Escena 1");
        var hamster = Buscar<Hamsters>("Hamster0");
        var cuerpo = hamster.GetComponent<Rigidbody>();
        var vistos = new System.Collections.Generic.List<int>();
        for (int i = 0; i < 600; i++)
        {
            Jugar("");
            var p = hamster.transform.position;
            // The velocity must equal the unit direction to a waypoint, so the hamster walks at
            // speed 1; only changes of target are recorded.
            int hacia = System.Array.FindIndex(hamster.puntos, q => Vector3.Distance((q.position - p).normalized, cuerpo.velocity) < 1e-3f);
            if (hacia >= 0 && (vistos.Count == 0 || vistos[^1] != hacia)) vistos.Add(hacia);
            Assert.True(Vector3.Distance(hamster.transform.forward, cuerpo.velocity) < 1e-3f);
        }
        // Starting at point 0, the hamster heads for point 1, then 2, then back to 0 and around
        // again.
        Assert.Equal(new[] { 1, 2, 0, 1 }, vistos.GetRange(0, 4));
    }

    [Fact]
    public void LosSonidosSuenanHastaElFinal()
    {
        Cargar("Escena 1");
        Pedalear();
        Jugar("Fire1");
        Assert.True(Buscar<AudioSource>("Jugador1").isPlaying);
        Assert.False(Buscar<AudioSource>("Jugador2").isPlaying);

        // The wheel's and a thrown-off crew member's clips run on past their first frame.
        Buscar<Hamsters>("Hamster0").muerto = true;
        Jugar("10");
        // After 10 frames, 0.2 seconds, a time above 0.15 shows that Play was not called again
        // each frame, since Play restarts the clip.
        Assert.True(Buscar<AudioSource>("bola_der").time > 0.15f);
        Assert.True(Buscar<AudioSource>("Voz").time > 0.15f);
    }
}
