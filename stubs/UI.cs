// Stand-in for Unity's UI components (UnityEngine.UI, UnityEngine.EventSystems): they hold their
// text, colours and state; nothing is drawn. Not Unity's code.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { public Camera worldCamera; }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : EventSystems.UIBehaviour { public Color color = Color.white; }
    public abstract class MaskableGraphic : Graphic { }
    public class Text : MaskableGraphic { public string text = string.Empty; }
    public class Image : MaskableGraphic { }
    public class Selectable : EventSystems.UIBehaviour { public bool interactable = true; }
    public class Button : Selectable { }
}
