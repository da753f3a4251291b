// Stand-in for the Unity engine's UI and Entities packages: only what the game uses.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        public float maxValue, value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace Unity.Entities
{
    public struct Entity
    {
    }

    public struct EntityManager
    {
    }
}
