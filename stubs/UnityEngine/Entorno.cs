// Stand-in for the Unity engine (UnityEngine): Time (the host's fixed step), Input (keys the host presses),
// Debug (prints to standard output) and Application (level loading by registered scene name, Quit).
using System;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The host's fixed frame step, Motor.Paso.</summary>
        public static float deltaTime
        {
            get { return Motor.Paso; }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108,
        M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119,
        X = 120, Y = 121, Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    public static class Input
    {
        /// <summary>True during the frame after the host pressed the key (Motor.PresionarTecla).</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Motor.teclasAbajo.Contains(key);
        }

        /// <summary>True during the frame after the host released the key (Motor.SoltarTecla).</summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return Motor.teclasArriba.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    public static class Application
    {
        /// <summary>Name of the scene last loaded.</summary>
        public static string loadedLevelName
        {
            get { return Motor.escenaActual; }
        }

        /// <summary>Index of the scene last loaded, in the order the host registered the scenes.</summary>
        public static int loadedLevel
        {
            get { return Motor.IndiceEscena(Motor.escenaActual); }
        }

        /// <summary>Loads the scene at the end of the current frame.</summary>
        public static void LoadLevel(string name)
        {
            Motor.escenaPendiente = name;
        }

        /// <summary>Saves PlayerPrefs (as Unity does on quit) and tells the host to stop (Motor.PidioSalir).</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Motor.PidioSalir = true;
        }
    }
}
