// Stand-in for Unity's UI components (not rebuilt): they keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Transform rectTransform { get { return transform; } }
    }
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public class Button : Behaviour
    {
        public Image image;
    }
    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field here: Unity's Slider clamps value to its range and fires onValueChanged,
        /// this does neither.
        /// </summary>
        public float value;
    }
    public class InputField : Behaviour
    {
        public string text = "";
    }
    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition = 1f;
    }
    public class GraphicRaycaster : Behaviour { }
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}
