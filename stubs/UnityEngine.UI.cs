// Stand-in for Unity's UI package (UnityEngine.UI): plain values, nothing is drawn. Fades set
// their alpha at once.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }
        /// <summary>
        /// Duration and ignoreTimeScale go unused, while Unity's fade lasts duration seconds.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float current;
        public float value { get { return current; } set { current = Math.Clamp(value, 0, 1); } }
    }

    public class Scrollbar : Selectable
    {
        float current;
        public float value { get { return current; } set { current = Math.Clamp(value, 0, 1); } }
    }
}
