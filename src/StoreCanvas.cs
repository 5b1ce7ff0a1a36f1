/*
 * Lays out a world-space store canvas at (600, 600) and slides its camera to show or hide it.
 * Start sets the camera's orthographic size from the canvas height and derives an off-screen
 * camera position from the canvas size. It places the Diagonal background piece and sizes the
 * StoreItems grid for 3 columns and 2 rows, then parks the camera off-screen. ToggleOn flips
 * visible, tweening the camera between on_position and off_position over 0.5 seconds. In the same
 * toggle it rotates the expand button and scales the inventory object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreCanvas : MonoBehaviour {

    Canvas canvas;

    public GameObject expand_button;
    public GameObject inventory;

    public Text zap_inventory1;
    public Text zap_inventory2;
    public Text cancel_inventory1;

    bool visible;

    Vector3 on_position = new Vector3(600, 600, -20);
    Vector3 off_position;

    float transition_time = 0.5f;

    float horizontal_item_count = 3;
    float vertical_item_count = 2;

    void Start()
    {
        canvas = GetComponent<Canvas>();
        canvas.renderMode = RenderMode.WorldSpace;
        RectTransform rect_transform = canvas.GetComponent<RectTransform>();
        rect_transform.anchoredPosition = new Vector2(600,600);

        // Worked example: a 1000x800 canvas gives x = 600 − 866.67 = −266.67 and y = 600 + 480 =
        // 1080, at z −20.
        off_position = new Vector3(600-(rect_transform.sizeDelta.x*0.8666666f), 600+(rect_transform.sizeDelta.y*0.59999996f), -20);

        canvas.worldCamera.orthographicSize = rect_transform.sizeDelta.y / 2; // ortho size is half the height

        RectTransform panel_rect_transform = GetComponent<RectTransform>();
        Transform diagonal_transform = transform.FindChild("Background").FindChild("Diagonal");

        diagonal_transform.position = new Vector3(600 - (rect_transform.sizeDelta.x * 0.5f), 600 + (rect_transform.sizeDelta.y * 0.275f));

        Debug.Log(diagonal_transform.position.y);

        GridLayoutGroup grid_layout = transform.FindChild("StoreItems").GetComponent<GridLayoutGroup>();

        // The divisors leave spare room around 3×2 cells. For a 900x600 rect, cell_width = 900/4.5
        // = 200 and cell_height = 600/2.2 ≈ 272.7.
        float cell_width = panel_rect_transform.rect.width / (horizontal_item_count * 1.5f);
        float cell_height = panel_rect_transform.rect.height / (vertical_item_count * 1.1f);

        // Truncated to whole numbers. In the example, top_padding = 25 and left_padding = 34, and
        // they become the x and y spacing.
        float top_padding = (int)(cell_width / 8);
        float left_padding = (int)(cell_height/ 8);

        grid_layout.padding.top = (int)(cell_height / 4);
        grid_layout.padding.bottom = 30;
        grid_layout.padding.left = (int)(cell_width / 1.5f);
        grid_layout.padding.right = 30;

        // In the example the cell height is 272.7 − 34 − 30 ≈ 208.7; padding top is 68 and padding
        // left is 133.
        grid_layout.cellSize = new Vector2(cell_width, cell_height - left_padding - 30);
        grid_layout.spacing = new Vector2(top_padding, left_padding);

        // The camera starts off-screen, which matches visible being false.
        canvas.worldCamera.transform.position = off_position;
    }

    public void ToggleOn()
    {
        // visible true means the store is shown, so this branch hides it. Showing reverses the
        // steps: the button turns to 225° and the inventory shrinks in a third of the time.
        if(visible)
        {
            LeanTween.move(canvas.worldCamera.gameObject, off_position, transition_time).setEase(LeanTweenType.easeOutQuint);
            LeanTween.rotateZ(expand_button, 0, transition_time);
            LeanTween.scale(inventory, Vector3.one, transition_time);
        } else
        {
            LeanTween.move(canvas.worldCamera.gameObject, on_position, transition_time).setEase(LeanTweenType.easeOutQuint);
            LeanTween.rotateZ(expand_button, 45 * 5, transition_time);
            LeanTween.scale(inventory, Vector3.zero, transition_time/3);
        }
        visible = !visible;
    }
}
