/*
 * Draws straight-line highlights across the letter grid while the pointer drags, and keeps one
 * static reference for global access. Input handlers set dragging and drag_start, then call
 * MoveHighlight as the pointer enters squares. The first valid call instantiates the highlight
 * prefab under the container, and later calls reshape that same object. StopDrag ends the drag,
 * asks the last highlight to Check itself, and forgets it so the next drag starts a fresh
 * highlight.
 */
using UnityEngine;

public class HighlightManager : MonoBehaviour {
	public GameObject highlight_container;
	public GameObject highlight;
	public bool dragging { get; set; }
	public GameObject drag_start { get; set; }
	public static HighlightManager instance;
	private GameObject last_highlight;

	void Start() {
		// Assigned in Start, so anything reading instance before this runs sees null.
		instance = this;
	}

	void CheckLetters() {

	}

	public void StopDrag() {
		dragging = false;

		if (last_highlight) {
			var highlight = last_highlight.GetComponent<Highlight>();
			highlight.Check();
		}

		// Clearing this makes the next MoveHighlight create a new highlight instead of reshaping
		// the finished one.
		last_highlight = null;
	}

	/// <summary>
	/// Accepts same row, same column, or a true diagonal; e.g. (2,3) to (5,6) gives differences 3
	/// and 3 and passes, while (2,3) to (4,6) gives 2 and 3 and is rejected.
	/// </summary>
	bool ValidDrag(GameObject g1, GameObject g2) {
		var l1 = g1.GetComponent<LetterSquare>();
		var l2 = g2.GetComponent<LetterSquare>();
		if (
		    l1.Row() == l2.Row() || 
		    l1.Column() == l2.Column() || 
		    Mathf.Abs(l1.Row() - l2.Row()) == Mathf.Abs(l1.Column() - l2.Column())) 
		{
			return true;
		}
		return false;
	}

	/*
	 * Highlight from g1 to g2
	 */
	public void Highlight(GameObject g1, GameObject g2) {
		if (!ValidDrag(g1, g2))
			return;

		var letter_highlight = (GameObject)Instantiate(highlight, Vector3.zero, Quaternion.identity);
		// Passing false keeps the prefab's local layout rather than its world position under the
		// container.
		letter_highlight.transform.SetParent(highlight_container.transform, false);

		var obj_highlight = letter_highlight.GetComponent<Highlight>();
		obj_highlight.HighlightObjects(g1, g2);
		obj_highlight.SetHighlightColor(new Color32(207, 235, 255, 125));

		last_highlight = letter_highlight;
	}

	public void MoveHighlight(GameObject g1, GameObject g2) {
		if (!ValidDrag(g1, g2))
			return;

		// Unity's object truth test also treats a destroyed highlight as missing, so a new one is
		// created.
		if (!last_highlight) {
			Highlight(g1, g2);
		} else {
			var obj_highlight = last_highlight.GetComponent<Highlight>();
			obj_highlight.HighlightObjects(g1, g2);
		}
	}
}
