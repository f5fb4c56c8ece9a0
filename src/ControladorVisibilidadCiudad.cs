using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clase que se encarga de darle el componente OnTriggerChunck a cada pieza de la ciudad
/// y de cuando el jugador entre colider con alguno, llamar al Singleton de ManagerVisibilidad y realizar los calculos necesarios.
/// </summary>
public class ControladorVisibilidadCiudad : MonoBehaviour
{
    /// <summary>
    /// Obtiene o establece un valor que indica la distancia máxima en la que un objeto,
    /// que no tiene por qué estar visible, puede estar captado por los colliders de la ciudad.
    /// </summary>
    private static float maxDistVisibilidad = -1;
    /// <summary>
    /// Cadena a buscar dentro la lista de gameobjects para determinar
    /// el tipo de organización de los niveles.
    /// </summary>
    private static readonly string nombreABuscar = "chunk";
    private static readonly string nombreABuscarSecundario = "Combined mesh";
    private static Vector3 offsetBoxCollider;


    /// <summary>
    /// Obtiene o establece un valor que declara que tipo de mesh de nivel, se está usando.
    /// </summary>
    private TIPO_NIVEL tipoNivel;
    /// <summary>
    /// Referencia a la BoxCollider a usar en la creación.
    /// </summary>
    private BoxCollider box;
    
    #region Inits
    void Start()
    {
        // maxDistVisibilidad is static and starts at -1, so only the first instance in the scene
        // reads the camera; later instances reuse the value and the offset.
        if (maxDistVisibilidad == -1)
        {
            Camera camaraGameplay = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.CAMARA_JUEGO).GetComponent<Camera>();
            // Far clip plus a 10-unit margin, doubled because a box size spans both sides of its
            // center. With a far clip of 100 this gives (100 + 10) * 2 = 220.
            maxDistVisibilidad = (camaraGameplay.farClipPlane + 10) * 2;
            offsetBoxCollider = new Vector3(maxDistVisibilidad, maxDistVisibilidad, maxDistVisibilidad);
        }

        // Each LEVEL reference is classified on its own, so one scene can mix combined and
        // per-chunk layouts.
        List<GameObject> listado = Singleton<ManagerReferencias>.Instance.ObtenerMultiplesReferencias(NombresReferencias.NOMBRES_REFERENCIAS.LEVEL);
        for (int j = 0; j < listado.Count; j++)
        {
            //Antes de realizar los calculos necesarios, tenemos que saber la disposición que tiene el nivel ya que esta es variable.
            Transform[] listadoDeObjetosEnNivel = listado[j].GetComponentsInChildren<Transform>();

            DeterminarTipoNivel(listadoDeObjetosEnNivel);

            //A cada Chunk le agregamos un BoxCollider y el componente para que la detección de cuales son visibles puede funcionar.
            switch (tipoNivel)
            {
                // Children whose name lacks "Combined mesh" lose their MeshRenderer and MeshFilter
                // here, so the combined meshes are the only ones that draw.
                case TIPO_NIVEL.CON_MESH_COMBINER:
                    //Empezamos de uno ya que no nos interesa el objeto padre mesh_combine.
                    for (int i = 1; i < listadoDeObjetosEnNivel.Length; i++)
                    {
                        //Combined mesh es el nombre que los junta. Todos empiezan con Combined mesh y comparten nombre con su material.
                        if (listadoDeObjetosEnNivel[i].gameObject.name.Contains(nombreABuscarSecundario))
                        {
                            CalcularBoxColliderMeshCombiner(listadoDeObjetosEnNivel[i].gameObject);
                        }
                        else
                        {
                            MeshRenderer returnGoRend = listadoDeObjetosEnNivel[i].gameObject.GetComponent<MeshRenderer>();
                            if (returnGoRend != null)
                            {
                                Destroy(returnGoRend);
                            }
                            // This Destroy runs even when the child has no MeshFilter.
                            Destroy(listadoDeObjetosEnNivel[i].gameObject.GetComponent<MeshFilter>());
                        }
                    }
                    break;

                // Only children whose name contains "chunk" get a trigger; other children are left
                // unchanged.
                case TIPO_NIVEL.CON_RENDERERS_EN_CHUNK:
                    //Empezamos de uno ya que no nos interesa el "objeto padre" nivel (que suele llamarse piso) de cada nivel.
                    for (int i = 1; i < listadoDeObjetosEnNivel.Length; i++)
                    {
                        if (listadoDeObjetosEnNivel[i].gameObject.name.Contains(nombreABuscar))
                        {
                            CalcularBoxColliderMeshRendererEnChunk(listadoDeObjetosEnNivel[i].gameObject);
                        }
                    }
                    break;

                // A level that matches neither layout gets no colliders.
                default:
                    break;
            }
        }

        // Only the component is removed once every level is set up; the colliders and triggers it
        // added stay on the city objects.
        Destroy(this);
    }

    /// <summary>
    /// Método de ayuda para calcular el tipo de nivel entre:
    /// Combined Mesh o Render On Chunk
    /// </summary>
    /// <param name="listadoDeObjetosEnNivel"></param>
    private void DeterminarTipoNivel(Transform[] listadoDeObjetosEnNivel)
    {
        bool encontro = false;
        // Index 0 is the level root itself and is skipped. The first match decides the type for
        // the whole level.
        for (int i = 1; i < listadoDeObjetosEnNivel.Length; i++)
        {
            if (encontro)
            {
                return;
            }

            // A "chunk" child without a MeshRenderer does not settle the type, so the search goes
            // on with the next children.
            if (listadoDeObjetosEnNivel[i].gameObject.name.Contains(nombreABuscar))
            {
                //A veces el Chunk no tiene mesh renderer ya que es invisible y esta ahi dado que tiene una collider.
                //Por esta razon en los casos donde es un cubo invisible, es null, pero el tipo de nivel es correcto.
                if (listadoDeObjetosEnNivel[i].gameObject.GetComponent<MeshRenderer>() != null)
                {
                    tipoNivel = TIPO_NIVEL.CON_RENDERERS_EN_CHUNK;
                    encontro = true;
                }
            }
            else if (listadoDeObjetosEnNivel[i].gameObject.name.Contains(nombreABuscarSecundario))
            {
                tipoNivel = TIPO_NIVEL.CON_MESH_COMBINER;
                encontro = true;
            }
        }

        //Ninguno trato de acomodar los objetos.
        if (!encontro)
        {
            // tipoNivel is a field that carries over between levels, so it has to be set on every
            // call.
            tipoNivel = TIPO_NIVEL.SIN_NINGUNO_ANTERIOR;
        }
    }

    /// <summary>
    /// Método de ayuda para agregar los colliders correspondientes a los objetos de mesh renderer, que ya estan en Chuncks.
    /// </summary>
    /// <param name="go"></param>
    private void CalcularBoxColliderMeshRendererEnChunk(GameObject go)
    {
        // The size is set by AddComponent to fit the mesh bounds; the offset then grows it on
        // every axis by the same amount.
        box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;

        // Being a trigger, it detects the player at this enlarged range without blocking movement.
        box.size += offsetBoxCollider;
        go.AddComponent<ControladorOnTriggerCiudad>();
    }

    /// <summary>
    /// Método de ayuda para agregar los colliders correspondientes a los objetos que se juntaron con los Mesh Combiner.
    /// </summary>
    /// <param name="go"></param>
    private void CalcularBoxColliderMeshCombiner(GameObject go)
    {
        // This box only measures the mesh bounds plus the offset; it is destroyed at the end, and
        // the parent keeps the trigger.
        box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;

        box.size += offsetBoxCollider;

        BoxCollider boxCombiner;
        //En el caso de que el chunck todavía omita el controlador, lo agregamos ya que sino no podemos ir agregando o mejorando el coliders
        //de forma que incluya todos los objetos dentro del chunk.
        if (go.transform.parent.gameObject.GetComponent<ControladorOnTriggerCiudad>() == null)
        {
            //Creando nuevo collider.
            boxCombiner = go.transform.parent.gameObject.AddComponent<BoxCollider>();
            boxCombiner.size = box.size;
            boxCombiner.center = box.center;
            boxCombiner.isTrigger = true;
            go.transform.parent.gameObject.AddComponent<ControladorOnTriggerCiudad>();
        }
        else
        {
            //Incrementando el anterior.
            boxCombiner = go.transform.parent.gameObject.GetComponent<BoxCollider>();
            // Only X and Y are widened, and the center is taken from the larger child; Z keeps the
            // first child's size.
            if (box.size.x > boxCombiner.size.x)
            {
                boxCombiner.center = new Vector3(box.center.x, boxCombiner.center.y, boxCombiner.center.z);
                boxCombiner.size = new Vector3(box.size.x, boxCombiner.size.y, boxCombiner.size.z);
            }

            if (box.size.y > boxCombiner.size.y)
            {
                boxCombiner.center = new Vector3(boxCombiner.center.x, box.center.y, boxCombiner.center.z);
                boxCombiner.size = new Vector3(boxCombiner.size.x, box.size.y, boxCombiner.size.z);
            }
        }

        Destroy(box);
    }
    #endregion

    #region Enumerables
    /// <summary>
    /// Obtiene o establece un valor que declara que tipo de mesh de nivel, se está usando.
    /// </summary>
    private enum TIPO_NIVEL
    {
        /// <summary>
        /// Organización en niveles tipo 1, los chuncks tienen asociado un mesh renderer.
        /// </summary>
        CON_RENDERERS_EN_CHUNK,
        /// <summary>
        /// Organización en niveles tipo 2, usa un mesh combiner de niveles.
        /// </summary>
        CON_MESH_COMBINER,
        /// <summary>
        /// En caso de que por algún motivo el tipo de mesh de nivel, no realicé la combinación anterior.
        /// </summary>
        SIN_NINGUNO_ANTERIOR
    }
    #endregion
}
