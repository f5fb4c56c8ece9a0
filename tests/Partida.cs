using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// Juega una partida: corre el programa de ejemplo como proceso hijo con su propio archivo de PlayerPrefs,
/// le da las ordenes por la entrada estandar y devuelve lo que imprimio.
/// </summary>
static class Partida
{
    public const string AlMenu = "esperar 2.5";
    public const string ALaTiendaConNivel1 = "esperar 2.5\nclic Jugar\nesperar 3\nclic Nivel1\nesperar 3";
    public const string AlNivel1 = ALaTiendaConNivel1 + "\nclic Jugar\nesperar 3";
    /// <summary>
    /// El primer enfermo llama a los 3.5 s de empezar (35 % de TIEMPO_ESPERA_SPAWN); se lo recoge y se lo entrega.
    /// </summary>
    public const string Entregar = "esperar 4\nir Enfermo\nesperar 4\nir MarcaDestino\nesperar 6";

    /// <summary>
    /// Ordenes que miran la pantalla cada 2 s durante segundos.
    /// </summary>
    public static string Vigilar(int segundos)
    {
        return string.Concat(System.Linq.Enumerable.Repeat("esperar 2\npantalla\n", segundos / 2));
    }

    /// <summary>
    /// Un archivo de PlayerPrefs nuevo con estas lineas (tipo, clave y valor separados por tabuladores).
    /// </summary>
    public static string Prefs(params string[] lineas)
    {
        string ruta = Path.GetTempFileName();
        File.WriteAllLines(ruta, lineas);
        return ruta;
    }

    public static string Jugar(string prefs, params string[] ordenes)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "ejemplo.dll") + "\"");
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        info.WorkingDirectory = AppContext.BaseDirectory;
        info.Environment["PLAYERPREFS"] = prefs;
        using (Process proceso = Process.Start(info))
        {
            proceso.StandardInput.Write(string.Join("\n", ordenes) + "\n");
            proceso.StandardInput.Close();
            string salida = proceso.StandardOutput.ReadToEnd();
            proceso.WaitForExit();
            return salida;
        }
    }

    /// <summary>
    /// Lo que mostro cada orden pantalla, en orden, sin los botones transparentes.
    /// </summary>
    public static string[] Pantallas(string salida)
    {
        string[] partes = Regex.Replace(salida, ".*\\(transparente\\)\n", "").Split("> pantalla");
        string[] pantallas = new string[partes.Length - 1];
        for (int i = 1; i < partes.Length; i++)
            pantallas[i - 1] = partes[i].Split("\n> ")[0];
        return pantallas;
    }
}
