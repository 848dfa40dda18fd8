/*
 * Each test loads one of the screens around the level and checks how the fade and the button
 * presses move between scenes. Scene changes are read from Engine.scene, and the fade's state from
 * the FadeOut object's alpha and EnNegro flag.
 */
using UnityEngine;
using Xunit;
using static Juego;

// Jobs 1 to 4: the fade and the screens around the level.
public class Pantallas
{
    [Fact]
    public void CadaEscenaEmpiezaNegraYSeAclara()
    {
        Cargar("Gana");
        var fade = Buscar<Fadeout>("FadeOut");
        // Alpha starts at 1, is still above 0 after 45, and reaches 0 after 7 more, when EnNegro
        // clears.
        Assert.Equal(1, fade.N.color.a);
        Jugar("45");
        Assert.True(fade.N.color.a > 0 && fade.EnNegro);
        Jugar("7");
        Assert.True(fade.N.color.a <= 0 && !fade.EnNegro);
    }

    [Fact]
    public void ElTituloCargaLaCortinillaSoloConLaPantallaNegra()
    {
        // Pressed while the scene is still fading in.
        Cargar("EscenaInicial");
        Jugar("3");
        Jugar("energy1");
        float alfa = 0;
        // Alpha is read before each step, so the last value seen is the one just before the scene
        // changed, and it must be full black; the 100-step cap ends the loop if the scene never
        // changes.
        for (int i = 0; i < 100 && Engine.scene == "EscenaInicial"; i++)
        {
            alfa = Buscar<Fadeout>("FadeOut").N.color.a;
            Jugar("");
        }
        Assert.Equal("Cortinilla", Engine.scene);
        Assert.True(alfa >= 1);
    }

    [Fact]
    public void LaCortinillaPasaAlNivelAlAcabarOAlPulsar()
    {
        Cargar("Cortinilla");
        // Left alone, the screen is still on with its sound after 150 and moves on after 110 more,
        // while a press reaches the level within 60.
        Jugar("150");
        Assert.True(Buscar<AudioSource>("Pantalla").isPlaying);
        Assert.Equal("Cortinilla", Engine.scene);
        Jugar("110");
        Assert.Equal("Escena 1", Engine.scene);

        Cargar("Cortinilla");
        Jugar("energy2");
        Jugar("60");
        Assert.Equal("Escena 1", Engine.scene);
    }

    [Fact]
    public void GanaYPierdeVuelvenAlTitulo()
    {
        foreach (var escena in new[] { "Gana", "Pierde" })
        {
            Cargar(escena);
            // Waiting alone keeps the screen, and only a press followed by a wait goes back to the
            // title.
            Jugar("60");
            Assert.Equal(escena, Engine.scene);
            Jugar("energy2");
            Jugar("60");
            Assert.Equal("EscenaInicial", Engine.scene);
        }
    }
}
