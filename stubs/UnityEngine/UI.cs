// Stand-in for Unity's UI and event system (not the engine's UI): the fields that the scripts read and set.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content, viewport;
        /// <summary>0 at the bottom of the content, 1 at its top.</summary>
        public Vector2 normalizedPosition;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
