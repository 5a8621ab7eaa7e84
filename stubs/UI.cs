// Stand-in for the Unity UI components that src/ uses; a click is a call of the wired method.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
    public class Button : Behaviour { }
    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
    }
}
