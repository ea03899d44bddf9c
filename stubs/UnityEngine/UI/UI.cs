// A plain stand-in for the Unity engine (no rendering, no physics): the UI components that the
// scripts set, as data holders.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
    }
}
