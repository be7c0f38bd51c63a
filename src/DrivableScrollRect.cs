/*
 * ScrollRect subclass whose four drag handlers override the base ones and only forward each event
 * to them, so dragging behaves like a plain ScrollRect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DrivableScrollRect : ScrollRect {

	// Do Nothing

	public override void OnInitializePotentialDrag(PointerEventData eventData)
	{
		base.OnInitializePotentialDrag(eventData);
	}
	
	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
	}
	
	public override void OnDrag(PointerEventData eventData)
	{
		base.OnDrag(eventData);
	}
	
	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
	}

}
