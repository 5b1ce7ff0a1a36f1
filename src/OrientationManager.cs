/*
 * Rebuilds the player panel layout whenever the screen turns to landscape-left or portrait,
 * checking once per frame from Update. On a change it destroys both layout groups on player_panel.
 * It then copies anchors from the matching template RectTransform and shows only the matching bank
 * panel. Finally it sets reset so the next frame adds the right layout group: vertical for
 * landscape, horizontal for portrait. Any other screen orientation leaves the stored state and the
 * layout untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrientationManager : MonoBehaviour {

    private const int LANDSCAPE_LEFT = 2;
    private const int PORTRAIT = 3;

    public GameObject player_panel;
    public RectTransform landscape_player_panel_rect;
    public RectTransform portrait_player_panel_rect;
    public GameObject landscape_bank_panel_rect;
    public GameObject portrait_bank_panel_rect;

    /// <summary>
    /// Starts at 1, which equals neither constant. The first frame spent in landscape-left or
    /// portrait therefore always counts as a change and builds the layout.
    /// </summary>
    private int old_orientation = 1;
    private int new_orientation = 1;
    private bool reset;

    void ResetPositions()
    {
        // Runs at the start of the frame after a change. Destroy removes the old groups only at
        // the end of the frame it was called in, so adding the new group waits one frame through
        // the reset flag.
        if (reset && new_orientation == LANDSCAPE_LEFT)
        {
            Debug.Log("reset");

            player_panel.AddComponent<VerticalLayoutGroup>();

            reset = false;

        }else if(reset && new_orientation == PORTRAIT)
        {
            Debug.Log("reset");

            player_panel.AddComponent<HorizontalLayoutGroup>();

            reset = false;
        }

        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            new_orientation = LANDSCAPE_LEFT;

            if (new_orientation != old_orientation)
            {
                Debug.Log("landscape");

                Destroy(player_panel.GetComponent<HorizontalLayoutGroup>());
                Destroy(player_panel.GetComponent<VerticalLayoutGroup>());

                player_panel.GetComponent<RectTransform>().anchorMin = landscape_player_panel_rect.anchorMin;
                player_panel.GetComponent<RectTransform>().anchorMax = landscape_player_panel_rect.anchorMax;
                

                reset = true;

                landscape_bank_panel_rect.SetActive(true);
                portrait_bank_panel_rect.SetActive(false);
            }

        } else if(Screen.orientation == ScreenOrientation.Portrait)
        {

            new_orientation = PORTRAIT;

            if (new_orientation != old_orientation)
            {
                Debug.Log("portrait");
                player_panel.GetComponent<RectTransform>().anchorMin = portrait_player_panel_rect.anchorMin;
                player_panel.GetComponent<RectTransform>().anchorMax = portrait_player_panel_rect.anchorMax;

                Destroy(player_panel.GetComponent<HorizontalLayoutGroup>());
                Destroy(player_panel.GetComponent<VerticalLayoutGroup>());
                

               reset = true;

                landscape_bank_panel_rect.SetActive(false);
                portrait_bank_panel_rect.SetActive(true);
            }
        }

        // In an orientation neither branch handles, new_orientation keeps its last value.
        // Returning to that same orientation afterwards is then not treated as a change.
        old_orientation = new_orientation;
        
    }

    void Start()
    {
    }

	void Update ()
    {
        ResetPositions();
    }
}
