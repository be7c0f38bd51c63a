// Stand-in for Unity's UI library (UnityEngine.UI, UnityEngine.EventSystems): the members the game's scripts call.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string m_Text = "";
        public int fontSize = 14;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    public class Image : MonoBehaviour { }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : MonoBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public float verticalNormalizedPosition;

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        // With no content size here, the drag's vertical delta counts in normalized units; dragging up scrolls down.
        public virtual void OnDrag(PointerEventData eventData) { verticalNormalizedPosition -= eventData.delta.y; }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IInitializePotentialDragHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
