/*
 * Places a world-space canvas at (600, 600) and slides its camera between a hidden offset position
 * and the canvas itself, tweening the expand button colour and inventory scale alongside. Start
 * must run before ToggleOn, which needs the canvas and off_position it sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoCanvas : MonoBehaviour {
	private Canvas canvas;

	public GameObject expand_button;
	public GameObject inventory;

	public Text zap_inventory1, zap_inventory2, cancel_inventory1;

	private bool visible;
	private Vector3 off_position;
	private float transition_time = 0.5f;
	private Vector3 on_position = new Vector3(600f, 600f, -20f);

	private float horizontal_item_count = 3f, vertical_item_count = 2f;

	// Use this for initialization
	void Start () {
		canvas = GetComponent<Canvas> ();
		canvas.renderMode = RenderMode.WorldSpace;

		RectTransform canvasTransform = canvas.GetComponent<RectTransform> ();
		canvasTransform.anchoredPosition = new Vector2 (600f, 600f);

		// For a 300 by 200 canvas this gives (371, 756.67, -20).
		off_position = new Vector3 (600f - canvasTransform.sizeDelta.x * 0.7633333f, 600f + canvasTransform.sizeDelta.y * 0.7833333f, -20f);

		// Half the canvas height, so the camera frames exactly the canvas vertically.
		canvas.worldCamera.orthographicSize = canvasTransform.sizeDelta.y / 2f;

		Transform back = transform.FindChild ("Background").FindChild ("Diagonal");
		back.position = new Vector3(600f - canvasTransform.sizeDelta.x * 0.5f,
			600f + canvasTransform.sizeDelta.y * 0.275f);

		canvas.worldCamera.transform.position = off_position;
	}

	public void ToggleOn()
	{
		if (visible) {
			LeanTween.move (canvas.worldCamera.gameObject, off_position, transition_time).setEase (LeanTweenType.easeOutQuint);
			LeanTween.color (expand_button.GetComponent<RectTransform>(), Color.black, transition_time);
			LeanTween.scale (inventory, Vector3.one, transition_time);
		} else {
			LeanTween.move (canvas.worldCamera.gameObject, on_position, transition_time).setEase (LeanTweenType.easeOutQuint);
			LeanTween.color (expand_button.GetComponent<RectTransform>(), Color.white, transition_time);
			// Inventory shrinks in a third of the time, so it disappears before the camera
			// arrives.
			LeanTween.scale (inventory, Vector3.zero, transition_time / 3f);
		}

		// Flips as soon as the tweens start, not when they finish.
		visible = !visible;

	}
}
