/*
 * Creates player entries under this object's transform. AddPlayer picks a random open PlayerGroup
 * and closes it. It then instantiates the player prefab, gives it one of the group's icons through
 * Player.Init and records it in players. Next it punches its scale, parents it, and sets its icon
 * image and score text colour to the group's. AddPlayers either adds a batch at once or, as a
 * coroutine, one player every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


public class PlayerManager : MonoBehaviour {

    public Image main_player_image;

    public List<PlayerGroup> player_groups;

    public GameObject player_object;

    public List<Player> players = new List<Player>();

    int words_to_win;

    public List<PlayerGroup> OpenGroups()
    {
        return player_groups.FindAll(p => p.open == true);
    }

    public void SetMainPlayerImage(Sprite sprite)
    {
        if (!main_player_image.sprite)
        {
            main_player_image.sprite = sprite;
        }
    }

    public GameObject AddPlayer()
    {
        PlayerGroup playerGroup = OpenGroups().PickRandom();
        // Each group backs at most one added player. This class never reopens a group, not even in
        // RemovePlayer, so the number of open groups caps how many players can be added.
        playerGroup.open = false;

        GameObject player_obj = Instantiate(player_object, Vector3.zero, Quaternion.identity) as GameObject;

        Sprite player_icon = playerGroup.PickIcon();

        player_obj.GetComponent<Player>().Init(player_icon);
        players.Add(player_obj.GetComponent<Player>());

        LeanTween.scale(player_obj, new Vector3(1.2f, 1.2f, 1.2f), 1f).setEase(LeanTweenType.punch);
        // With worldPositionStays false, the prefab keeps its local position, rotation and scale
        // relative to this panel rather than its world placement.
        player_obj.transform.SetParent(this.transform, false);

        Text score_text = player_obj.transform.FindChild("ScorePanel").FindChild("Score").GetComponent<Text>();
        Image icon = player_obj.transform.FindChild("IconPanel").FindChild("Icon").GetComponent<Image>();

        icon.sprite = player_icon;
        score_text.color = playerGroup.color;

        return player_obj;
    }

    public void RemovePlayer(Player player)
    {
        players.Remove(player);
    }

    /// <summary>
    /// The extra bool selects this coroutine overload, which waits 0.1 seconds after each player.
    /// For example, a count of 3 spans about 0.3 seconds.
    /// </summary>
    public IEnumerator AddPlayers(int count, bool t) // spawns while another item is added, therefore t
    {
        for (int i = 0; i < count; i++)
        {
            AddPlayer();
            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }

    public void AddPlayers(int count)
    {
        for (int i = 0; i < count; i++)
        {
            AddPlayer();
        }
    }

	// Use this for initialization
	void Start() 
    {
    }

	// Update is called once per frame
	void Update () 
    {
    }
}
