/*
 * Tracks whether a pointer drag is underway on this object via Unity's drag callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollRec : MonoBehaviour, IEndDragHandler, IEventSystemHandler, IBeginDragHandler {
	/// <summary>
	/// Starts true, so it reads as dragging before any drag event arrives.
	/// </summary>
	public bool Drag = true;
	public bool Kilit;
	
	public void OnEndDrag (PointerEventData data) {
		Debug.Log ("OnEndDrag false");
		Drag = false;
	}

	public void OnBeginDrag(PointerEventData data){
		Debug.Log ("OnDrag true");
		Drag = true;
	}
}
