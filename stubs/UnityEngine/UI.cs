// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// nothing is drawn. Graphics keep their colour, text, sprite and the CanvasRenderer alpha (moved over time
// by CrossFadeAlpha); Button and Slider raise their events; EventTrigger carries pointer down / up events
// that the host invokes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Holds the alpha a Graphic is drawn with.</summary>
    public class CanvasRenderer : Component
    {
        private float alfa = 1f;

        public float GetAlpha()
        {
            return alfa;
        }

        public void SetAlpha(float alpha)
        {
            alfa = alpha;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> oyentes = new List<Action>();

        public void AddListener(Action call)
        {
            oyentes.Add(call);
        }

        /// <summary>Calls every listener; an exception is printed and the next listener still runs.</summary>
        public void Invoke()
        {
            foreach (Action oyente in oyentes.ToArray())
            {
                try
                {
                    oyente();
                }
                catch (Exception ex)
                {
                    Motor.Imprimir(ex);
                }
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> oyentes = new List<Action<T0>>();

        public void AddListener(Action<T0> call)
        {
            oyentes.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> oyente in oyentes.ToArray())
            {
                try
                {
                    oyente(arg0);
                }
                catch (Exception ex)
                {
                    Motor.Imprimir(ex);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    /// <summary>Pointer down (alPresionar) and pointer up (alSoltar) events of a UI element.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public UnityEvent alPresionar = new UnityEvent();
        public UnityEvent alSoltar = new UnityEvent();
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        private Color colorPropio = Color.white;
        private IEnumerator fundido;

        public Color color
        {
            get { return colorPropio; }
            set { colorPropio = value; }
        }

        /// <summary>The object's CanvasRenderer (added when missing, as Unity requires one with a Graphic).</summary>
        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer cr = GetComponent<CanvasRenderer>();
                return ReferenceEquals(cr, null) ? gameObject.AddComponent<CanvasRenderer>() : cr;
            }
        }

        /// <summary>Moves the CanvasRenderer alpha to alpha over duration seconds (at once if the object is inactive).</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer cr = canvasRenderer;
            if (fundido != null)
            {
                StopCoroutine(fundido);
                fundido = null;
            }
            float inicio = cr.GetAlpha();
            if (inicio.Equals(alpha))
                return;
            if (!gameObject.activeInHierarchy)
            {
                cr.SetAlpha(alpha);
                return;
            }
            fundido = Fundido(cr, inicio, alpha, duration);
            StartCoroutine(fundido);
        }

        private IEnumerator Fundido(CanvasRenderer cr, float inicio, float fin, float duracion)
        {
            float transcurrido = 0f;
            while (transcurrido < duracion)
            {
                transcurrido += Time.deltaTime;
                cr.SetAlpha(Mathf.Lerp(inicio, fin, Mathf.Clamp01(transcurrido / duracion)));
                yield return null;
            }
            cr.SetAlpha(fin);
        }
    }

    public class Text : Graphic
    {
        private string texto = "";

        public string text
        {
            get { return texto; }
            set { texto = value; }
        }
    }

    public class Image : Graphic
    {
        private Sprite spritePropio;
        private float relleno = 1f;

        public Sprite sprite
        {
            get { return spritePropio; }
            set { spritePropio = value; }
        }

        /// <summary>Filled part, clamped to [0, 1].</summary>
        public float fillAmount
        {
            get { return relleno; }
            set { relleno = Mathf.Clamp01(value); }
        }
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float valor;
        private SliderEvent alCambiar = new SliderEvent();

        /// <summary>Clamped to [0, 1] (the default range); a change raises onValueChanged.</summary>
        public float value
        {
            get { return valor; }
            set
            {
                float nuevo = Mathf.Clamp01(value);
                if (valor == nuevo)
                    return;
                valor = nuevo;
                alCambiar.Invoke(nuevo);
            }
        }

        public SliderEvent onValueChanged
        {
            get { return alCambiar; }
        }
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent alHacerClic = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return alHacerClic; }
        }
    }
}
