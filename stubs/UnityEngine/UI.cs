// Stand-in for Unity's UI components (UnityEngine.UI): plain values, nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
        /// <summary>What the scene wires to the slider; the host calls it when a player moves it.</summary>
        public Action<float> onValueChanged;
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
