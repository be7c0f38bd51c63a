/*
 * Passes each drag event this object receives to the assigned DrivableScrollRect, from
 * potential-drag setup through end of drag, so dragging here scrolls that view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RedirectEvents : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler {

    /// <summary>
    /// Each handler calls this directly, so it must be set.
    /// </summary>
    public DrivableScrollRect m_Target;

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        m_Target.OnInitializePotentialDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        m_Target.OnBeginDrag(eventData);
    }
    
    public void OnDrag(PointerEventData eventData)
    {
        m_Target.OnDrag(eventData);
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        m_Target.OnEndDrag(eventData);
    }
}
