/*
 * Drives the menu scenes through scripted runs and checks the printed screens and the saved
 * preferences: main menu, settings volume, quit dialog, level select, padlocks and the car shop.
 * Partida.Prefs seeds a preferences file with tab-separated type, key and value lines, and
 * Partida.Jugar replays the commands from a start point against that file and returns the output.
 * Partida.Pantallas splits that output so that pantallas[n] is the screen printed by the n-th
 * "pantalla" command that was reached. Reusing one prefs path across two runs checks what survives
 * a restart.
 */
using System.IO;
using Xunit;

public class MenusTests
{
    [Fact]
    public void MenuPrincipal_VolumenAjustesYSalida()
    {
        // The seeded 0.4 must appear on the first screen, so the menu takes its volume from
        // VOLUMEN at start.
        string prefs = Partida.Prefs("f\tVOLUMEN\t0.4");
        string salida = Partida.Jugar(prefs, Partida.AlMenu, "pantalla",
            "clic Ajustes", "esperar 1", "pantalla",
            "deslizar Volumen 0.6", "soltar Volumen", "clic Volver", "esperar 1", "pantalla",
            "tecla Escape", "esperar 1", "pantalla", "tecla Escape", "esperar 1", "pantalla",
            "clic Salir", "esperar 1", "clic SalirSi", "esperar 3", "pantalla");
        // Screens: [0] main menu, [1] settings, [2] menu after the slider, [3] quit dialog opened
        // by the first Escape, [4] menu after the second Escape closes it.
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("volumen: 0.4", pantallas[0]);
        Assert.Contains("texto: Volume", pantallas[1]);
        Assert.DoesNotContain("texto: Main Menu", pantallas[1]);
        Assert.Contains("texto: Main Menu", pantallas[2]);
        Assert.DoesNotContain("texto: Volume", pantallas[2]);
        Assert.Contains("volumen: 0.6", pantallas[2]);
        // The file is read after the run has ended, so this checks only that the final 0.6 was
        // written out.
        Assert.Contains("f\tVOLUMEN\t0.6", File.ReadAllText(prefs));
        Assert.Contains("texto: Quit the game?", pantallas[3]);
        Assert.DoesNotContain("texto: Quit the game?", pantallas[4]);
        //Salir termina el programa antes de la ultima orden.
        Assert.Equal(5, pantallas.Length);
    }

    [Fact]
    public void MenuPrincipal_ASeleccionDeNivelYALaTienda()
    {
        // The Tienda click after Escape only works if Escape from level select brought back the
        // main menu.
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlMenu,
            "clic Jugar", "esperar 3", "pantalla", "tecla Escape", "esperar 3",
            "clic Tienda", "esperar 3", "pantalla", "clic Volver", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        Assert.Contains("escena: LevelSelect", pantallas[0]);
        Assert.Contains("escena: BuyCar", pantallas[1]);
        // Reached from the main menu the shop shows no Jugar button; the next test shows it
        // appears when the shop is reached from level select.
        Assert.DoesNotContain("boton: Jugar", pantallas[1]);
        Assert.Contains("escena: MenuPrincipal", pantallas[2]);
    }

    [Fact]
    public void SeleccionDeNivel_GuardaElNivelYAbreLaTiendaConJugar()
    {
        string prefs = Partida.Prefs();
        string salida = Partida.Jugar(prefs, Partida.AlMenu, "clic Jugar", "esperar 3",
            "clic Nivel2", "esperar 3", "pantalla", "clic Jugar", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);
        Assert.Contains("escena: BuyCar", pantallas[0]);
        Assert.Contains("boton: Jugar", pantallas[0]);
        Assert.Contains("escena: Nivel2", pantallas[1]);
        // The chosen Nivel2 is saved under NIVEL_A_CARGAR, and the shop's Jugar then loads that
        // scene.
        Assert.Contains("s\tNIVEL_A_CARGAR\tNivel2", File.ReadAllText(prefs));

        // Second run on the same file: Escape from level select returns to the menu, then clic
        // Salir on level select; Assert.Single requires that the last pantalla never prints.
        salida = Partida.Jugar(prefs, Partida.AlMenu, "clic Jugar", "esperar 3",
            "tecla Escape", "esperar 3", "pantalla", "clic Jugar", "esperar 3", "clic Salir", "esperar 3", "pantalla");
        pantallas = Partida.Pantallas(salida);
        Assert.Contains("escena: MenuPrincipal", pantallas[0]);
        Assert.Single(pantallas);
    }

    [Fact]
    public void Candados_CadaMensajeDeManagerNiveles()
    {
        string salida = Partida.Jugar(Partida.Prefs(), Partida.AlMenu, "clic Jugar", "esperar 3",
            "clic Candado1", "esperar 1", "pantalla", "clic Candado2", "esperar 1", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);
        // On fresh preferences Nivel1 counts as open and Nivel2 as locked; seeding
        // NIVEL_SUPERADO_1 as 1 then lets Candado2 unlock level 2.
        Assert.Contains("texto: This level is already unlocked.", pantallas[0]);
        Assert.Contains("texto: Pass the previous level first.", pantallas[1]);

        salida = Partida.Jugar(Partida.Prefs("i\tNIVEL_SUPERADO_1\t1"), Partida.AlMenu, "clic Jugar", "esperar 3",
            "clic Candado2", "esperar 1", "pantalla");
        Assert.Contains("texto: Level 2 unlocked!", salida);
    }

    [Fact]
    public void Tienda_CatalogoCompraYJugar()
    {
        string prefs = Partida.Prefs("i\tCartoonRaceGold\t600");
        // ALaTiendaConNivel1 starts in the shop opened from level select, with 600 coins against
        // prices of 500 and 1500.
        string salida = Partida.Jugar(prefs, Partida.ALaTiendaConNivel1, "pantalla", "clic Taxi1", "esperar 1", "pantalla", "clic Taxi1", "esperar 4", "pantalla",
            "clic Jugar", "esperar 3", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);

        //Catalogo: solo los bloqueados muestran precio; el de por defecto esta resaltado.
        Assert.Contains("texto: 500", pantallas[0]);
        Assert.Contains("texto: 1500", pantallas[0]);
        Assert.Contains("imagen: Taxi0/Resaltado", pantallas[0]);
        Assert.Contains("texto: 600", pantallas[0]);
        //Elegir uno bloqueado lo resalta y ofrece comprarlo.
        Assert.Contains("imagen: Taxi1/Resaltado", pantallas[1]);
        Assert.DoesNotContain("imagen: Taxi0/Resaltado", pantallas[1]);
        Assert.Contains("texto: Buy", pantallas[1]);
        //El segundo clic lo compra.
        Assert.Contains("texto: 100", pantallas[2]);
        Assert.DoesNotContain("texto: 500", pantallas[2]);
        string guardado = File.ReadAllText(prefs);
        // 600 - 500 = 100 is saved, the bought taxi's flag becomes the string 1 and it becomes
        // TAXI_POR_DEFECTO.
        Assert.Contains("i\tCartoonRaceGold\t100", guardado);
        Assert.Contains("s\tTAXI_DESBLOQUEADO_1\t1", guardado);
        Assert.Contains("s\tTAXI_POR_DEFECTO\tTaxi1", guardado);
        //Jugar carga el nivel elegido (el primero, por LoadFirstLevel) con el vehiculo comprado.
        Assert.Contains("escena: Nivel1", pantallas[3]);
        // A fresh run straight into Nivel1 spawns the saved default car, so the purchase lasts
        // past the run.
        Assert.Contains("jugador: Taxi1(Clone)", Partida.Jugar(prefs, Partida.AlNivel1, "pantalla"));
    }

    [Fact]
    public void Tienda_SinMonedasSuficientesNoCompra()
    {
        string prefs = Partida.Prefs("i\tCartoonRaceGold\t400");
        // The second click tries to buy Taxi1 with 400 < 500; one second later the warning shows
        // and the balance is unchanged, four seconds after that the warning is gone.
        string salida = Partida.Jugar(prefs, Partida.AlMenu, "clic Tienda", "esperar 3",
            "clic Taxi1", "clic Taxi1", "esperar 1", "pantalla", "esperar 4", "pantalla");
        string[] pantallas = Partida.Pantallas(salida);
        Assert.Contains("texto: Not enough coins.", pantallas[0]);
        Assert.Contains("texto: 400", pantallas[0]);
        Assert.DoesNotContain("texto: Not enough coins.", pantallas[1]);
        // The locked flag is still written as 0, so the catalog is saved even when nothing is
        // bought.
        Assert.Contains("s\tTAXI_DESBLOQUEADO_1\t0", File.ReadAllText(prefs));
    }

    [Fact]
    public void Tienda_ElCatalogoGuardadoSeMantieneAlReiniciar()
    {
        string prefs = Partida.Prefs("i\tCartoonRaceGold\t1600");
        // This first run buys Taxi2 for 1500 of 1600 coins, leaving 100; its output is not
        // checked.
        Partida.Jugar(prefs, Partida.AlMenu, "clic Tienda", "esperar 3", "clic Taxi2", "clic Taxi2", "esperar 4");
        string salida = Partida.Jugar(prefs, Partida.AlMenu, "clic Tienda", "esperar 3", "pantalla");

        // After the restart Taxi1 still shows 500, Taxi2 shows no price because it is unlocked,
        // and it is highlighted as the saved default.
        Assert.Contains("texto: 500", salida);
        Assert.DoesNotContain("texto: 1500", salida);
        Assert.Contains("imagen: Taxi2/Resaltado", salida);
        Assert.Contains("texto: 100", salida);
    }
}
