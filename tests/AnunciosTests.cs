/*
 * Checks the coins from a rewarded ad in the shop: by default the ad helper answers failed and the
 * saved 300 coins stay, while the second test sets the helper's static answer to finished and runs
 * the game's entry point here with a redirected console, then reads the saved total.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class AnunciosTests
{
    [Fact]
    public void SinRedDeAnunciosNoHayMonedas()
    {
        string prefs = Partida.Prefs("i\tCartoonRaceGold\t300");
        string salida = Partida.Jugar(prefs, Partida.AlMenu, "clic Tienda", "esperar 3", "clic Anuncio", "esperar 1", "pantalla");

        Assert.Contains("failed", salida);
        Assert.Contains("texto: 300", salida);
        Assert.Contains("i\tCartoonRaceGold\t300", File.ReadAllText(prefs));
    }

    /// <summary>
    /// Solo una prueba puede hacer que el anuncio termine: corre el programa en este proceso.
    /// </summary>
    [Fact]
    public void UnAnuncioTerminadoDaMilMonedasEnLaTiendaYEnElJuego()
    {
        string prefs = Partida.Prefs();
        // Points the in-process run at the fresh preferences file, since Partida.Jugar is not used
        // here.
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        UnityAdsHelper.Respuesta = UnityAdsHelper.Resultado.Terminado;
        TextReader entrada = Console.In;
        TextWriter salida = Console.Out;
        try
        {
            Console.SetIn(new StringReader(string.Join("\n", Partida.ALaTiendaConNivel1, "clic Anuncio", "esperar 1", "clic Jugar", "esperar 3",
                "clic Empezar", Partida.Entregar, "esperar 6", Partida.Entregar, "esperar 2", "clic Monedas", "esperar 1", "salir")));
            Console.SetOut(new StringWriter());
            Assembly.Load("ejemplo").EntryPoint.Invoke(null, null);
        }
        finally
        {
            Console.SetIn(entrada);
            Console.SetOut(salida);
            // Restored in finally, even if the run throws, so later tests again get the failed
            // answer the first test expects.
            UnityAdsHelper.Respuesta = UnityAdsHelper.Resultado.Fallido;
        }

        Assert.Contains("i\tCartoonRaceGold\t2200", File.ReadAllText(prefs));
    }
}
