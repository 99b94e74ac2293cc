/*
 * Stand-in for Unity's UI (not Unity's code): the components the scripts read and set. The
 * host plays the UI's events (button clicks, value changes) with its send command.
 */
namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        public string text { get; set; } = "";
    }

    public sealed class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Scrollbar : Component
    {
        public float value { get; set; }
        public int numberOfSteps { get; set; }
    }

    public sealed class Slider : Component
    {
        public float value { get; set; }
    }

    public sealed class GraphicRaycaster : Behaviour { }
}
