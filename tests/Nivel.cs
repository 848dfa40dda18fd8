/*
 * Each test reloads Escena 1 through Juego.Cargar, which zeroes the static energy counters, then
 * drives it with typed lines and checks positions, counters, triggers and scene names against
 * worked numbers. Energy tests build on Pedalear, which leaves 10 for each player and 20 in all,
 * so later expectations such as the background speed, the thrusters and the drop in remaining time
 * follow from that total. Some tests set fields such as tiempoRestante or resistencia directly to
 * reach an end state without playing it out.
 */
using UnityEngine;
using Xunit;
using static Juego;

// Jobs 5 to 12: players, character, pedal energy, scenery, progress, win and lose in Escena 1.
public class Nivel
{
    [Fact]
    public void ElJugadorCaminaHaciaSuEjeYSePara()
    {
        Cargar("Escena 1");
        Jugar("10 Horizontal1=1");
        var j1 = GameObject.Find("Jugador1").transform;
        // Player 1 starts at x 1.5 and ends at 1.5 + 0.6 = 2.1, facing +x, while player 2 stays at
        // 2.5, so one player's input moves only that player.
        Assert.Equal(1.5f + 3 * 0.2f, j1.position.x, 3);
        Assert.Equal(1, j1.forward.x, 3);
        Assert.Equal(2.5f, GameObject.Find("Jugador2").transform.position.x);
        Assert.Equal("Camina", Buscar<Animator>("Jugador1").lastTrigger);

        var cuerpo = Buscar<Rigidbody>("Jugador1");
        cuerpo.velocity = new Vector3(1, -1, 1);
        // Both axes are small enough to count as no input, so the horizontal velocity is zeroed
        // while the fall is kept: (1, -1, 1) becomes (0, -1, 0).
        Jugar("Horizontal1=0.1 Vertical1=-0.19");
        Assert.Equal(new Vector3(0, -1, 0), cuerpo.velocity);
        Assert.Equal("Idle", Buscar<Animator>("Jugador1").lastTrigger);
    }

    [Fact]
    public void QuienCaeVuelveAlRespawn()
    {
        Cargar("Escena 1");
        var particulas = Buscar<Respaw>("Respawn").particulas;
        var j1 = GameObject.Find("Jugador1").transform;
        Jugar("");
        Assert.False(particulas.activeSelf);
        // A fall at speed 50 turns the particles on within two steps, and a player below -99.5 is
        // put back at (0, 3, 0).
        j1.GetComponent<Rigidbody>().velocity = new Vector3(0, -50, 0);
        Jugar("");
        Jugar("");
        Assert.True(particulas.activeSelf);
        j1.position = new Vector3(0, -99.5f, 0);
        Jugar("");
        Assert.Equal(new Vector3(0, 3, 0), j1.position);
        j1.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Once the player is still again, the particles are off after 105.
        Jugar("105");
        Assert.False(particulas.activeSelf);
    }

    [Fact]
    public void ElPersonajeAndaSaltaYCae()
    {
        Cargar("Escena 1");
        var personaje = GameObject.Find("Personaje").transform;
        Jugar("");
        Jugar("10 Vertical=1");
        // Walking forward moves the character from z 3 to 3.6, and after a jump it lands back at y
        // 0 and counts as grounded.
        Assert.Equal(3 + 3 * 0.2f, personaje.position.z, 2);
        Jugar("Jump");
        Assert.True(personaje.position.y > 0);
        Jugar("100");
        Assert.Equal(0, personaje.position.y);
        Assert.True(personaje.GetComponent<CharacterController>().isGrounded);
    }

    [Fact]
    public void LaEnergiaCuentaLasPulsacionesDentroDeLaRueda()
    {
        Cargar("Escena 1");
        Pedalear();
        Assert.Equal((10, 10, 20), (Energia.energy1, Energia.energy2, Nave.totalEnergy));

        // Leaving the wheel clears that player's share at once; presses outside count for nothing.
        Jugar("30 Horizontal1=-1");
        Assert.Equal((0, 10), (Energia.energy1, Nave.totalEnergy));
        // Twelve presses from off the wheel, more than Pedalear's ten, still leave energy1 at 0.
        for (int i = 0; i < 12; i++) Jugar("5 energy1");
        Assert.Equal(0, Energia.energy1);
    }

    [Fact]
    public void ElFondoYLaRuedaGiranConLaEnergia()
    {
        Cargar("Escena 1");
        var fondo = Buscar<MeshRenderer>("Fondo").material;
        var rueda = GameObject.Find("bola_der").transform;
        // Without energy the background still drifts but the wheel has not turned; with 20 energy
        // the same 50 moves it over a hundred times as far and rotates the wheel about its forward
        // axis.
        Jugar("50");
        float lento = fondo.mainTextureOffset.x;
        Assert.True(lento > 0 && rueda.right.y == 0);
        Pedalear();
        float antes = fondo.mainTextureOffset.x;
        Jugar("50");
        Assert.True(fondo.mainTextureOffset.x - antes > 100 * lento);
        Assert.True(rueda.right.y > 0 && rueda.forward.z > 0.999f);
    }

    [Fact]
    public void ElAvanceYElMarcadorSiguenALaEnergia()
    {
        Cargar("Escena 1");
        var nave = Buscar<Nave>("Nave");
        Jugar("");
        Assert.False(nave.Propulsores.activeSelf);
        Pedalear();
        Assert.True(nave.Propulsores.activeSelf);
        float antes = nave.tiempoRestante;
        Jugar("25");
        // With 20 energy, 25 takes 20 / 1.2 * 0.5, about 8.33, off the remaining time, and the
        // marker sits at 400 minus 0.8 times what is left.
        Assert.Equal(antes - 20 / (4 * 0.3f) * 0.5f, nave.tiempoRestante, 2);
        Assert.Equal(400 - 0.8f * nave.tiempoRestante, nave.Navecita.rectTransform.localPosition.x, 3);

        nave.resistencia = 35;
        Jugar("");
        // The bar scales as resistencia over 50, so 35 gives 0.7.
        Assert.Equal(35 / 50f, nave.Barra.localScale.x);
    }

    [Fact]
    public void AlAcabarElTiempoSeGana()
    {
        Cargar("Escena 1");
        Pedalear();
        Buscar<Nave>("Nave").tiempoRestante = 0.5f;
        // Time running out starts the fade first, and the scene changes only after it.
        Jugar("5");
        Assert.Equal("Escena 1", Engine.scene);
        Assert.True(Buscar<Fadeout>("FadeOut").apagar);
        Jugar("60");
        Assert.Equal("Gana", Engine.scene);
    }

    [Fact]
    public void SinCascoSePierdeAunqueElTiempoAcabe()
    {
        Cargar("Escena 1");
        Jugar("");
        var nave = Buscar<Nave>("Nave");
        // A negative resistencia sends the level to Pierde even with the time at 0.
        nave.resistencia = -1;
        nave.tiempoRestante = 0;
        Jugar("60");
        Assert.Equal("Pierde", Engine.scene);
    }
}
