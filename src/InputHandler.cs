/*
 * Sits on each letter square and turns UI pointer events into HighlightManager calls. Dragging
 * marks the drag's origin square, entering another square while dragging stretches the highlight
 * from that origin, and releasing or dropping ends the drag. Start looks the manager up on the
 * parent, so each square must be a direct child of the object holding HighlightManager.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class InputHandler : MonoBehaviour, IPointerClickHandler, IDragHandler, IPointerEnterHandler, IPointerExitHandler, IDropHandler, IPointerUpHandler {
	HighlightManager highlight_manager;
	GameObject circle;
	bool dragging;

	public void OnMouseDown() {
	}

	public void OnPointerUp(PointerEventData eventData) {
		highlight_manager.StopDrag();
	}

	public void OnPointerClick(PointerEventData eventData) {	
	}

	public void Drag() {
		highlight_manager.dragging = true;
		// The EventSystem delivers OnDrag to the object where the drag began, so drag_start stays
		// on the origin square as the pointer crosses others.
		highlight_manager.drag_start = gameObject;
	}

	public void OnDrag(PointerEventData eventData) {
		Drag();
	}

	public void OnDrop(PointerEventData eventData) {
		// Both this and OnPointerUp end the drag; a second StopDrag finds no last highlight and
		// only clears dragging.
		highlight_manager.StopDrag();
	}

	public void OnPointerEnter(PointerEventData eventData) {
		if (highlight_manager.dragging) {
			highlight_manager.MoveHighlight(highlight_manager.drag_start, gameObject);
		}
	}

	public void OnPointerExit(PointerEventData eventData) {
	}

	void Start()
	{
		highlight_manager = transform.parent.GetComponent<HighlightManager>();
	}

	Vector3 Get2DMousePosition() {
		Vector3 m = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Flattening z puts the point on the 2D plane regardless of camera depth.
		m.z = 0;
		return m;
	}

	/// <summary>
	/// Snaps the cursor onto the axis of larger movement through original; e.g. original (0,0) and
	/// cursor (3,1) give x_dif 3 over y_dif 1, so y is reset and the result is (3,0).
	/// </summary>
	Vector3 Get2DLockedMousePosition(Vector3 original) {
		Vector3 cur = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		float x_dif = Mathf.Abs(cur.x - original.x);
		float y_dif = Mathf.Abs(cur.y - original.y);
		if (Mathf.Abs(x_dif - y_dif) < 0) {

			//lock to original mouse location
		} else if (x_dif > y_dif) {

			// lock to original y
			cur.y = original.y;
		} else {

			// lock to original x
			cur.x = original.x;
		}
		cur.z = 0;
		return cur;
	}
}
