// Stand-in for the Unity engine (UnityEngine): Resources (text files and placeholder audio files under
// Resources/ beside the program, prefabs registered by the host), TextAsset and PlayerPrefs (one text
// file: PLAYERPREFS environment variable, else playerprefs.txt in the working directory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal string contenido = "";

        internal TextAsset()
        {
        }

        public string text
        {
            get { return contenido; }
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> cargados = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>
        /// A registered prefab, else a TextAsset from Resources/path.xml or .txt, else an AudioClip from any
        /// other Resources/path.* file; null when there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            GameObject prefab = Motor.Prefab(path);
            if (!ReferenceEquals(prefab, null) && systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
                return prefab;
            string completa = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string carpeta = Path.GetDirectoryName(completa);
            string nombre = Path.GetFileName(completa);
            if (!Directory.Exists(carpeta))
                return null;
            string[] archivos = Directory.GetFiles(carpeta);
            Array.Sort(archivos, StringComparer.Ordinal);
            foreach (string archivo in archivos)
            {
                if (Path.GetFileNameWithoutExtension(archivo) != nombre)
                    continue;
                string extension = Path.GetExtension(archivo).ToLowerInvariant();
                // Only .xml and .txt files become a TextAsset here, whereas Unity also accepts
                // other text extensions such as .json, .csv and .bytes.
                bool texto = extension == ".xml" || extension == ".txt";
                Object recurso;
                if (texto && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
                {
                    if (!cargados.TryGetValue(archivo, out recurso))
                    {
                        TextAsset t = new TextAsset();
                        t.name = nombre;
                        t.contenido = File.ReadAllText(archivo);
                        recurso = t;
                        cargados[archivo] = recurso;
                    }
                    return recurso;
                }
                if (!texto && systemTypeInstance.IsAssignableFrom(typeof(AudioClip)))
                {
                    if (!cargados.TryGetValue(archivo, out recurso))
                    {
                        // Any other file with this name gives an AudioClip that carries only the
                        // name and no sound from the file, whereas Unity loads only audio assets
                        // as clips, with their sample data.
                        AudioClip clip = new AudioClip();
                        clip.name = nombre;
                        recurso = clip;
                        cargados[archivo] = recurso;
                    }
                    return recurso;
                }
            }
            return null;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> datos;
        private static string rutaCargada;

        private static string Ruta()
        {
            string ruta = Environment.GetEnvironmentVariable("PLAYERPREFS");
            return string.IsNullOrEmpty(ruta) ? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt") : ruta;
        }

        /// <summary>The values, read from the file on first use (again if PLAYERPREFS now names another file).</summary>
        private static Dictionary<string, object> Datos()
        {
            string ruta = Ruta();
            if (datos != null && ruta == rutaCargada)
                return datos;
            datos = new Dictionary<string, object>();
            rutaCargada = ruta;
            if (!File.Exists(ruta))
                return datos;
            foreach (string linea in File.ReadAllLines(ruta))
            {
                string[] partes = linea.Split('\t');
                if (partes.Length != 3)
                    continue;
                string clave = partes[1];
                string valor = partes[2];
                if (partes[0] == "i")
                    datos[clave] = int.Parse(valor, CultureInfo.InvariantCulture);
                else if (partes[0] == "f")
                    datos[clave] = float.Parse(valor, CultureInfo.InvariantCulture);
                else if (partes[0] == "s")
                    datos[clave] = valor;
            }
            return datos;
        }

        public static void SetInt(string key, int value) { Datos()[key] = value; }
        public static void SetFloat(string key, float value) { Datos()[key] = value; }
        public static void SetString(string key, string value) { Datos()[key] = value; }

        public static int GetInt(string key)
        {
            object valor;
            return Datos().TryGetValue(key, out valor) && valor is int ? (int)valor : 0;
        }

        public static float GetFloat(string key)
        {
            object valor;
            return Datos().TryGetValue(key, out valor) && valor is float ? (float)valor : 0f;
        }

        public static string GetString(string key)
        {
            object valor;
            return Datos().TryGetValue(key, out valor) && valor is string ? (string)valor : "";
        }

        public static bool HasKey(string key) { return Datos().ContainsKey(key); }
        public static void DeleteKey(string key) { Datos().Remove(key); }
        public static void DeleteAll() { Datos().Clear(); }

        /// <summary>Writes every value to the file, one "type TAB key TAB value" line each.</summary>
        public static void Save()
        {
            StringBuilder texto = new StringBuilder();
            foreach (KeyValuePair<string, object> par in Datos())
            {
                string tipo, valor;
                if (par.Value is int)
                {
                    tipo = "i";
                    valor = ((int)par.Value).ToString(CultureInfo.InvariantCulture);
                }
                else if (par.Value is float)
                {
                    tipo = "f";
                    valor = ((float)par.Value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    tipo = "s";
                    valor = (string)par.Value;
                }
                texto.Append(tipo).Append('\t').Append(par.Key).Append('\t').Append(valor).Append('\n');
            }
            // Values reach the file only when Save is called, whereas Unity also writes
            // preferences to disk when the application quits.
            File.WriteAllText(rutaCargada, texto.ToString());
        }
    }
}
