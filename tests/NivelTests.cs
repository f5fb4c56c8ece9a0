/*
 * Plays Nivel1 through scripted commands and checks each printed screen and the saved preferences:
 * intro and HUD, a patient's call, pickup, delivery and payment, deaths on time-out or in water,
 * winning and losing, pause, the shop round trip, water fog, the radar, distance culling of the
 * city, touch controls and the siren lights. "ir X" moves the player to a named object and
 * "esperar s" lets s seconds of game time pass. Partida.Entregar and Partida.Vigilar(n) are
 * further command strings from the same helper. As in the menu tests, pantallas[n] is the screen
 * of the n-th reached "pantalla" command.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class NivelTests
{
    [Fact]
    public void Nivel_EmpiezaConPresentacionYElVehiculoEnSuLugar()
    {
        // AlNivel1 starts in the level before Empezar: [0] is the intro with the car already
        // spawned at (0, 0, 20) and no pause button, [1] the game HUD one second after Empezar.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "pantalla", "clic Empezar", "esperar 1", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("texto: Pick up the patients and take them to the hospital.", pantallas[0]);
        Assert.Contains("boton: Empezar", pantallas[0]);
        Assert.Contains("jugador: Taxi0(Clone) en (0, 0, 20)", pantallas[0]);
        Assert.DoesNotContain("boton: Pausa", pantallas[0]);
        Assert.Contains("boton: Pausa", pantallas[1]);
        Assert.Contains("imagen: CanvasGUIJuego/PanelGUIJuego", pantallas[1]);
        Assert.DoesNotContain("boton: Empezar", pantallas[1]);
    }

    [Fact]
    public void Enfermo_LlamaSeRecogeSeEntregaYPagaUnaVez()
    {
        string prefs = Partida.Prefs();
        // Timeline: 4 s after Empezar the first patient calls, ir Enfermo picks them up, ir
        // MarcaDestino delivers them, and 12 s after that a new call is on screen.
        string salida = Partida.Jugar(prefs, Partida.AlNivel1, "clic Empezar", "esperar 4", "pantalla",
            "ir Enfermo", "esperar 4", "pantalla", "ir MarcaDestino", "esperar 6", "pantalla", "esperar 12", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("texto: A patient is calling!", pantallas[0]);
        Assert.Contains("radar: Enfermo", pantallas[0]);
        Assert.Contains("imagen: CanvasGUIJuego/Reloj", pantallas[0]);
        Assert.Contains("texto: Patient on board. Go to the hospital!", pantallas[1]);
        Assert.Contains("radar: Destino", pantallas[1]);
        Assert.Contains("texto: Patient saved!", pantallas[2]);
        Assert.Contains("texto: 100", pantallas[2]);
        Assert.DoesNotContain("radar: Destino", pantallas[2]);
        Assert.Contains("radar: Enfermo", pantallas[3]);
        Assert.Contains("texto: 100", pantallas[3]);
        // The HUD and the file both still hold 100 after 18 s at the mark, so a delivery pays
        // exactly once.
        Assert.Contains("i\tCartoonRaceGold\t100", File.ReadAllText(prefs));
    }

    [Theory]
    [InlineData("esperar 1")]
    [InlineData("ir Enfermo")]
    public void Enfermo_MuereSiSeLeAcabaElTiempo(string recoger)
    {
        // Both cases, never picked up and picked up but not delivered, must end in the patient's
        // death within the watched time.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 4", recoger,
            "esperar 30", Partida.Vigilar(40));
        string[] pantallas = Partida.Pantallas(salida);
        // FindIndex gives -1 when no screen holds the message.
        int muerte = Array.FindIndex(pantallas, p => p.Contains("texto: The patient died."));

        // muerte > 0 requires the message and also that it was absent from the first screen.
        Assert.True(muerte > 0);
        Assert.DoesNotContain("radar: Destino", pantallas[muerte]);
        Assert.DoesNotContain("radar: Enfermo", pantallas[muerte]);
    }

    [Fact]
    public void FinDelNivel_GanadoGuardaElProgresoYPasaAlSiguiente()
    {
        string prefs = Partida.Prefs();
        // Two Partida.Entregar runs 6 s apart save both patients of Nivel1, giving 2 / 2 and three
        // stars.
        string salida = Partida.Jugar(prefs, Partida.AlNivel1, "clic Empezar", Partida.Entregar,
            "esperar 6", Partida.Entregar, "esperar 2", "pantalla", "clic Seguir", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("texto: Level passed!", pantallas[0]);
        Assert.Contains("texto: 2 / 2", pantallas[0]);
        Assert.Contains("imagen: Estrellas/Estrella3", pantallas[0]);
        string guardado = File.ReadAllText(prefs);
        // A won level saves NIVEL_SUPERADO_1 as 1 and CANT_ESTRELLAS_1 as 3, and Seguir then loads
        // Nivel2.
        Assert.Contains("i\tNIVEL_SUPERADO_1\t1", guardado);
        Assert.Contains("i\tCANT_ESTRELLAS_1\t3", guardado);
        Assert.Contains("escena: Nivel2", pantallas[1]);
    }

    [Fact]
    public void FinDelNivel_PerdidoNoGuardaYSeRepite()
    {
        // Seeds a previous best of 2 stars to check that a lost level leaves it untouched.
        string prefs = Partida.Prefs("i\tCANT_ESTRELLAS_1\t2");
        // The 60 s wait and the drive into Agua after the pickup leave both patients unsaved,
        // hence 0 / 2.
        string salida = Partida.Jugar(prefs, Partida.AlNivel1, "clic Empezar", "esperar 60", "ir Enfermo", "esperar 4", "ir Agua",
            "esperar 20", Partida.Vigilar(60), "clic Seguir", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);
        string resumen = pantallas.First(p => p.Contains("texto: Level failed."));

        Assert.Contains("texto: 0 / 2", resumen);
        Assert.DoesNotContain("imagen: Estrellas/Estrella1", resumen);
        string guardado = File.ReadAllText(prefs);
        Assert.DoesNotContain("NIVEL_SUPERADO_1", guardado);
        Assert.Contains("i\tCANT_ESTRELLAS_1\t2", guardado);
        // After Seguir on a lost level the intro's Empezar button is back, so the same level
        // restarted.
        Assert.Contains("boton: Empezar", pantallas.Last());
    }

    [Fact]
    public void Aviso_ElQueLlegaDuranteLaSalidaDelAnteriorQuedaSuTiempo()
    {
        //El aviso de la llamada (3.5 s) sale a los 8.5 s; el de subida llega durante esa salida y el de la muerte despues.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 6.5", "ir Enfermo", "esperar 3.5",
            "clic ReiniciarAmbulancia", "esperar 4.5", "pantalla");

        // The screen 4.5 s after the reset must still hold the death notice, so the earlier
        // notices did not cut its time short.
        Assert.Contains("texto: The patient died.", Partida.Pantallas(salida)[0]);
    }

    [Fact]
    public void Pausa_CongelaElRelojYGuardaElVolumen()
    {
        string prefs = Partida.Prefs();
        // Screens: [0] paused, [1] after Continuar, [2] leave dialog, [3] back in pause after
        // SalirNo, [4] 0.5 s after ReiniciarNivel, [5] 3 s after it, [6] main menu after SalirSi.
        string salida = Partida.Jugar(prefs, Partida.AlNivel1, "clic Empezar", "esperar 4", "tecla Escape", "esperar 1", "pantalla",
            "esperar 70", "deslizar VolumenJuego 0.5", "clic Continuar", "esperar 1", "pantalla",
            "clic Pausa", "esperar 1", "clic Salir", "esperar 1", "pantalla", "clic SalirNo", "esperar 1", "pantalla",
            "clic ReiniciarNivel", "esperar 0.5", "pantalla", "esperar 2.5", "pantalla",
            "clic Pausa", "esperar 1", "clic Salir", "esperar 1", "clic SalirSi", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("texto: Paused", pantallas[0]);
        Assert.DoesNotContain("boton: Pausa", pantallas[0]);
        //70 s en pausa no terminan la vida del enfermo.
        Assert.Contains("radar: Enfermo", pantallas[1]);
        Assert.Contains("imagen: CanvasGUIJuego/Reloj", pantallas[1]);
        Assert.DoesNotContain("texto: Paused", pantallas[1]);
        // A volume set from the pause menu shows at once and is saved to VOLUMEN.
        Assert.Contains("volumen: 0.5", pantallas[1]);
        Assert.Contains("f\tVOLUMEN\t0.5", File.ReadAllText(prefs));
        Assert.Contains("texto: Leave the level?", pantallas[2]);
        Assert.Contains("texto: Paused", pantallas[3]);
        //El nivel se vuelve a cargar despues de apagar la musica, no al instante.
        Assert.DoesNotContain("boton: Empezar", pantallas[4]);
        Assert.Contains("boton: Empezar", pantallas[5]);
        Assert.Contains("escena: MenuPrincipal", pantallas[6]);
    }

    [Fact]
    public void TiendaDesdeElJuego_VuelveAlNivel()
    {
        string prefs = Partida.Prefs();
        // After a won level, Tienda opens the shop with a Jugar button that returns to Nivel1
        // rather than moving on to Nivel2.
        string salida = Partida.Jugar(prefs, Partida.AlNivel1, "clic Empezar", Partida.Entregar,
            "esperar 6", Partida.Entregar, "esperar 2", "clic Tienda", "esperar 3", "pantalla", "clic Jugar", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("escena: BuyCar", pantallas[0]);
        Assert.Contains("boton: Jugar", pantallas[0]);
        Assert.Contains("escena: Nivel1", pantallas[1]);
    }

    [Fact]
    public void Agua_ReiniciaLaAmbulanciaEnElHospitalYPierdeAlEnfermo()
    {
        // (100, 3, 80) is where the ambulance respawns, both after Agua and after
        // ReiniciarAmbulancia.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 4", "ir Enfermo", "esperar 4",
            "ir Agua", "esperar 3", "pantalla", "esperar 12", "ir Enfermo", "esperar 4", "clic ReiniciarAmbulancia", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        // Falling in the water kills the carried patient and clears the destination mark.
        Assert.Contains("texto: The patient died.", pantallas[0]);
        Assert.Contains("jugador: Taxi0(Clone) en (100, 3, 80)", pantallas[0]);
        Assert.DoesNotContain("radar: Destino", pantallas[0]);
        //El boton de reinicio pierde al segundo enfermo, el ultimo del nivel.
        Assert.Contains("texto: 0 / 2", pantallas[1]);
        Assert.Contains("jugador: Taxi0(Clone) en (100, 3, 80)", pantallas[1]);
    }

    [Fact]
    public void FondoDelAgua_PrendeLaNieblaYElReinicioLaApaga()
    {
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 1", "pantalla",
            "ir FondoAgua", "esperar 2", "pantalla", "clic ReiniciarAmbulancia", "esperar 1", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        // "niebla" is listed only while the player is at FondoAgua, and the reset clears it.
        Assert.DoesNotContain("niebla", pantallas[0]);
        Assert.Contains("niebla", pantallas[1]);
        Assert.DoesNotContain("niebla", pantallas[2]);
        Assert.Contains("jugador: Taxi0(Clone) en (100, 3, 80)", pantallas[2]);
    }

    [Fact]
    public void Radar_LasMarcasSiguenAlJugador()
    {
        // Escape pauses before ir LugarSpawn1, so the move happens while the game is paused; the
        // next Escape resumes it.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 1", "pantalla",
            "tecla Escape", "ir LugarSpawn1", "esperar 1", "pantalla", "tecla Escape", "pantalla",
            "esperar 3", "pantalla", "ir Enfermo", "esperar 4", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        //Desde (0, 20) el hospital esta a (100, 80): el borde del radar lo deja en x = 90.
        Assert.Contains("radar: Hospital en (90, 80)", pantallas[0]);
        Assert.DoesNotContain("radar: Enfermo", pantallas[0]);
        //En pausa las marcas no se mueven; al seguir, desde (-60, 60) el hospital queda en (90, 40).
        Assert.Contains("radar: Hospital en (90, 80)", pantallas[1]);
        Assert.Contains("radar: Hospital en (90, 40)", pantallas[2]);
        // Only the prefix is checked for the patient's mark; [4] follows the pickup, where that
        // mark goes away and the hospital mark has moved.
        Assert.Contains("radar: Enfermo en (", pantallas[3]);
        Assert.Contains("radar: Hospital en (", pantallas[4]);
        Assert.DoesNotContain("radar: Hospital en (90, 40)", pantallas[4]);
        Assert.DoesNotContain("radar: Enfermo", pantallas[4]);
    }

    [Fact]
    public void Ciudad_LoLejanoSeApagaYVuelveAlAcercarse()
    {
        // Afueras lies far from the city; the 2 s waits let the switching off and back on take
        // effect before each screen.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 1",
            "ir Afueras", "esperar 2", "pantalla", "ir LugarSpawn0", "esperar 2", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        // Far away no chunk mesh, traffic car, Cuerpo mesh or traffic audio is listed, and back at
        // LugarSpawn0 they all return.
        Assert.DoesNotContain("malla: chunk", pantallas[0]);
        Assert.DoesNotContain("malla: AutoTrafico", pantallas[0]);
        Assert.DoesNotContain("malla: Cuerpo", pantallas[0]);
        Assert.Contains("malla: chunk0", pantallas[1]);
        Assert.Contains("malla: AutoTrafico", pantallas[1]);
        Assert.Contains("malla: Cuerpo", pantallas[1]);
        Assert.DoesNotContain("audio: AutoTrafico", pantallas[0]);
        Assert.Contains("audio: AutoTrafico", pantallas[1]);
    }

    [Fact]
    public void MandosTactiles_PonenSusValoresYAlSoltarVuelvenACero()
    {
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 1",
            "presionar Acelerar", "presionar Frenar", "presionar DoblarDer", "presionar DoblarIzq", "pantalla",
            "soltar Acelerar", "soltar Frenar", "soltar DoblarDer", "soltar DoblarIzq", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        // With all four pressed, acceleration reads 100 and braking and both turns read -100;
        // releasing each one brings all four back to 0.
        Assert.Contains("mandos: acelerar 100, frenar -100, derecha -100, izquierda -100", pantallas[0]);
        Assert.Contains("mandos: acelerar 0, frenar 0, derecha 0, izquierda 0", pantallas[1]);
    }

    [Fact]
    public void Sirena_SusLucesTitilanMientrasEstaPrendida()
    {
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlNivel1, "clic Empezar", "esperar 1", "pantalla",
            "clic SirenaOn", "pantalla", "esperar 0.1", "pantalla", "clic SirenaOff", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);
        // Keeps only the lines starting with "luz: ", joined by newlines, so a screen with no
        // lights gives "".
        Func<string, string> luces = p => string.Join("\n", p.Split('\n').Where(l => l.StartsWith("luz: ")));

        Assert.Equal("", luces(pantallas[0]));
        Assert.Contains("luz: LuzRoja", pantallas[1]);
        Assert.Contains("luz: LuzAzul", pantallas[1]);
        // After 0.1 s the list of lit lights differs, which is the flashing; after SirenaOff no
        // light line is left.
        Assert.NotEqual(luces(pantallas[1]), luces(pantallas[2]));
        Assert.Equal("", luces(pantallas[3]));
    }
}
