/*
 * Sets up the game's scenes, prefabs and two animation clips with Motor, loads the main menu, then
 * plays the game from standard input and echoes each command before running it. Ejecutar turns a
 * command into engine work: 'esperar' advances time; 'tecla', 'clic', 'presionar', 'soltar' and
 * 'deslizar' act on a key or on an active UI object and then run one frame; 'ir' moves the player;
 * 'pantalla' prints what can be seen. Escena wraps every scene builder so that it sets the shared
 * flag escenaNueva. After each command, PrimerFrameDeEscenaNueva runs one more frame if a scene
 * was built, so the new scene's scripts get Start before the next command is read. Reading stops
 * at end of input, at 'salir', or once the game asks to quit.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Hace la parte de Unity: registra las escenas, los prefabs y las animaciones, carga el menu principal y
/// luego lee de la entrada estandar una orden por linea.
/// </summary>
static class Program
{
    static void Main()
    {
        //Escenas en el orden del build: primero los niveles de GameConfig.
        Motor.RegistrarEscena("Nivel1", Escena(Nivel.Construir));
        Motor.RegistrarEscena("Nivel2", Escena(Nivel.Construir));
        // The menus get build indexes 2 to 5, after the two levels.
        Motor.RegistrarEscena("MenuPrincipal", Escena(Menus.MenuPrincipal));
        Motor.RegistrarEscena("LevelSelect", Escena(Menus.LevelSelect));
        Motor.RegistrarEscena("BuyCar", Escena(Menus.BuyCar));
        Motor.RegistrarEscena("NivelAD", Escena(Menus.NivelAD));

        Prefabs.Registrar();

        //Animaciones de los taxis de la tienda, con sus eventos al final del clip.
        Motor.RegistrarClip("AnimacionTaxisBuyCar", 1f, "DejarDeGirarRuedasEntrada", "TerminoEntrada");
        Motor.RegistrarClip("AnimacionTaxisBuyCarSalida", 1f, "DejarDeGirarRuedasSalida", "TerminoSalidaAuto");

        // Builds the menu at once, outside any frame, so its objects get Awake and OnEnable here
        // but no Start or Update yet.
        Motor.CargarEscena("MenuPrincipal");
        // Runs the menu's first frame, which calls Start on its scripts, before any input is read.
        PrimerFrameDeEscenaNueva();

        string linea;
        // PidioSalir is tested before ReadLine, so no further line is consumed after
        // Application.Quit. ReadLine gives null at end of input.
        while (!Motor.PidioSalir && (linea = Console.ReadLine()) != null)
        {
            linea = linea.Trim();
            if (linea.Length == 0)
                continue;
            Console.WriteLine("> " + linea);
            // The line is trimmed and non-empty, so partes always has at least one element. Runs
            // of spaces are dropped, so 'clic   Jugar' gives ['clic', 'Jugar']; an object name
            // that contains a space cannot be given.
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes[0] == "salir")
                break;
            Ejecutar(partes);
            // The command may have built a scene, either directly or through a load the game asked
            // for during one of its frames. If so, one more frame runs here.
            PrimerFrameDeEscenaNueva();
        }
    }

    /// <summary>
    /// Se pone en true cada vez que se construye una escena.
    /// </summary>
    static bool escenaNueva;

    /// <summary>
    /// Every build of the wrapped scene, whether the first load or one the game requests later,
    /// raises escenaNueva before any object is made.
    /// </summary>
    static Action Escena(Action construir)
    {
        return () =>
        {
            escenaNueva = true;
            construir();
        };
    }

    /// <summary>
    /// Unity dibuja el primer frame de una escena (Start de sus scripts) antes de recibir la primera entrada:
    /// si se cargo una escena, corre un frame antes de la orden siguiente.
    /// </summary>
    static void PrimerFrameDeEscenaNueva()
    {
        // Runs at most one frame. If that frame loads yet another scene, escenaNueva stays true
        // and that scene's extra frame runs after the next command.
        if (!escenaNueva)
            return;
        escenaNueva = false;
        AvanzarUnFrame();
    }

    static void Ejecutar(string[] partes)
    {
        // A missing argument becomes the empty string, so a bare 'esperar' or 'clic' reports a
        // parse failure or no match instead of indexing past the array.
        string argumento = partes.Length > 1 ? partes[1] : string.Empty;
        switch (partes[0])
        {
            case "esperar":
                float segundos;
                // The invariant culture fixes the decimal point, so '0.5' means half a second on
                // any system. Motor.Avanzar then runs 0.02 s frames until that time is reached: 25
                // frames for 0.5 s with the default step.
                if (!float.TryParse(argumento, NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
                {
                    Console.WriteLine("(no es un numero: " + argumento + ")");
                    break;
                }
                Motor.Avanzar(segundos);
                break;
            case "tecla":
                KeyCode tecla;
                // The key name is matched ignoring case. Enum.TryParse also accepts a plain number
                // as the enum value.
                if (!Enum.TryParse<KeyCode>(argumento, true, out tecla))
                {
                    Console.WriteLine("(no es una tecla: " + argumento + ")");
                    break;
                }
                // Pressing and releasing take a frame each. GetKeyDown is true only in the first
                // frame and GetKeyUp only in the second, because Motor clears both sets at the end
                // of every frame.
                Motor.PresionarTecla(tecla);
                AvanzarUnFrame();
                Motor.SoltarTecla(tecla);
                AvanzarUnFrame();
                break;
            case "clic":
                Button boton = Buscar<Button>(argumento);
                if (boton == null)
                {
                    Console.WriteLine("(no hay un boton activo llamado " + argumento + ")");
                    break;
                }
                // The listeners are called directly; nothing here checks whether the button is
                // visible, covered or transparent.
                boton.onClick.Invoke();
                AvanzarUnFrame();
                break;
            case "presionar":
            case "soltar":
                EventTrigger trigger = Buscar<EventTrigger>(argumento);
                if (trigger == null)
                {
                    Console.WriteLine("(no hay un objeto activo con EventTrigger llamado " + argumento + ")");
                    break;
                }
                // Both commands use the same lookup and differ only in which of alPresionar and
                // alSoltar is invoked.
                if (partes[0] == "presionar")
                    trigger.alPresionar.Invoke();
                else
                    trigger.alSoltar.Invoke();
                AvanzarUnFrame();
                break;
            case "deslizar":
                Slider slider = Buscar<Slider>(argumento);
                if (slider == null)
                {
                    Console.WriteLine("(no hay un slider activo llamado " + argumento + ")");
                    break;
                }
                float valor;
                // The value is the third word and is read with a decimal point, so 'deslizar
                // Volumen 0.3' sets the slider named Volumen to 0.3.
                if (partes.Length < 3 || !float.TryParse(partes[2], NumberStyles.Float, CultureInfo.InvariantCulture, out valor))
                {
                    Console.WriteLine("(falta el valor del slider)");
                    break;
                }
                slider.value = valor;
                AvanzarUnFrame();
                break;
            case "ir":
                Ir(argumento);
                break;
            case "pantalla":
                Pantalla();
                break;
            default:
                Console.WriteLine("(orden desconocida: " + partes[0] + ")");
                break;
        }
    }

    /// <summary>
    /// One frame lasts Motor.Paso seconds, 0.02 by default. Going through Avanzar keeps Motor's
    /// requested time in step, so a later 'esperar 1' still runs exactly 50 frames.
    /// </summary>
    static void AvanzarUnFrame()
    {
        Motor.Avanzar(Motor.Paso);
    }

    /// <summary>
    /// El componente T de un objeto activo con ese nombre, o null.
    /// </summary>
    static T Buscar<T>(string nombre) where T : Component
    {
        // When several active objects share the name, the first match in the order
        // FindObjectsOfType returns them wins.
        foreach (T componente in UnityEngine.Object.FindObjectsOfType(typeof(T)))
        {
            if (componente.gameObject.activeInHierarchy && componente.gameObject.name == nombre)
                return componente;
        }
        return null;
    }

    /// <summary>
    /// Pone el vehiculo del jugador sobre el primer objeto activo cuyo nombre empieza con nombre.
    /// </summary>
    static void Ir(string nombre)
    {
        GameObject jugador = GameObject.FindGameObjectWithTag(CadenaMensajes.tagJugador);
        if (jugador == null)
        {
            Console.WriteLine("(no hay jugador en la escena)");
            return;
        }
        foreach (Transform destino in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
        {
            // Matching is by ordinal prefix and skips the player itself. 'ir Hosp' picks the first
            // active object whose name starts with Hosp, and an empty argument matches any other
            // active object.
            if (destino.gameObject != jugador && destino.gameObject.activeInHierarchy && destino.gameObject.name.StartsWith(nombre, StringComparison.Ordinal))
            {
                // Copies both position and rotation, then runs a frame so that frame's trigger
                // checks see the player at its new place.
                jugador.transform.position = destino.position;
                jugador.transform.rotation = destino.rotation;
                AvanzarUnFrame();
                return;
            }
        }
        Console.WriteLine("(no hay un objeto activo cuyo nombre empiece con " + nombre + ")");
    }

    static void Pantalla()
    {
        Console.WriteLine("escena: " + Application.loadedLevelName);
        foreach (Text texto in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
        {
            // A text is listed only if its object is active, its component enabled, its
            // CanvasRenderer alpha above 0 and its string non-empty.
            if (texto.gameObject.activeInHierarchy && texto.enabled && texto.canvasRenderer.GetAlpha() > 0f && texto.text != string.Empty)
                Console.WriteLine("texto: " + texto.text);
        }
        foreach (Button boton in UnityEngine.Object.FindObjectsOfType(typeof(Button)))
        {
            if (!boton.gameObject.activeInHierarchy)
                continue;
            //Un boton transparente sigue recibiendo clics, como en Unity; se marca para que se sepa que no se ve.
            Image imagen = boton.GetComponent<Image>();
            if (imagen != null && imagen.canvasRenderer.GetAlpha() <= 0f)
                Console.WriteLine("boton: " + boton.gameObject.name + " (transparente)");
            else
                Console.WriteLine("boton: " + boton.gameObject.name);
        }
        foreach (Image imagen in UnityEngine.Object.FindObjectsOfType(typeof(Image)))
        {
            // Images on buttons were listed above and are skipped here. An image counts as seen
            // when its colour alpha times its CanvasRenderer alpha is above 0, so 0.5 × 0 hides
            // it; it prints as parent name/own name.
            if (imagen.gameObject.activeInHierarchy && imagen.GetComponent<Button>() == null && imagen.color.a * imagen.canvasRenderer.GetAlpha() > 0f)
                Console.WriteLine("imagen: " + imagen.transform.parent.name + "/" + imagen.gameObject.name);
        }
        foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType(typeof(UISprite)))
        {
            // Sprites print under 'radar' with their local x and y rounded to whole units, so 12.6
            // prints as 13.
            if (sprite.gameObject.activeInHierarchy && sprite.enabled && sprite.alpha > 0f)
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "radar: {0} en ({1:0}, {2:0})", sprite.spriteName, sprite.transform.localPosition.x, sprite.transform.localPosition.y));
        }
        foreach (Renderer malla in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
        {
            // Only MeshRenderer and SkinnedMeshRenderer count. The renderQueue is shown only when
            // a shared material exists.
            if (!(malla is MeshRenderer || malla is SkinnedMeshRenderer) || !malla.enabled || !malla.gameObject.activeInHierarchy)
                continue;
            if (malla.sharedMaterial != null)
                Console.WriteLine("malla: " + malla.gameObject.name + " (cola " + malla.sharedMaterial.renderQueue + ")");
            else
                Console.WriteLine("malla: " + malla.gameObject.name);
        }
        foreach (AudioSource audio in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
        {
            if (audio.enabled && audio.gameObject.activeInHierarchy)
                Console.WriteLine("audio: " + audio.gameObject.name);
        }
        foreach (LightAmbulance luz in UnityEngine.Object.FindObjectsOfType(typeof(LightAmbulance)))
        {
            if (luz.gameObject.activeInHierarchy)
                Console.WriteLine("luz: " + luz.gameObject.name + " " + luz.GetComponent<LensFlare>().brightness.ToString("0.##", CultureInfo.InvariantCulture));
        }
        if (RenderSettings.fog)
            Console.WriteLine("niebla");
        GameObject jugador = GameObject.FindGameObjectWithTag(CadenaMensajes.tagJugador);
        if (jugador != null)
        {
            Vector3 posicion = jugador.transform.position;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "jugador: {0} en ({1:0}, {2:0}, {3:0})", jugador.name, posicion.x, posicion.y, posicion.z));
            ManagerAmbulancia mandos = jugador.GetComponent<ManagerAmbulancia>();
            // The four control values are rounded to whole numbers.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "mandos: acelerar {0:0}, frenar {1:0}, derecha {2:0}, izquierda {3:0}", mandos.ValorAceleracion, mandos.ValorFrenado, mandos.InputDer, mandos.InputIzq));
        }
        Console.WriteLine("volumen: " + AudioListener.volume.ToString("0.##", CultureInfo.InvariantCulture));
    }
}
