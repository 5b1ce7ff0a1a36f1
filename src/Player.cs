/*
 * PlayerGroup is a named colour group with candidate icons and an open flag, and PickIcon returns
 * one icon chosen by PickRandom. Player is a networked score entry whose score, ready and
 * sprite_name SyncVars refresh the UI through their hooks. Init sets sprite_name from an icon's
 * name. OnSpriteChange looks that name up in the Avatars list on the GameManager object and
 * applies the avatar's sprite and herd. Start caches the ScorePanel/Score text that the score hook
 * updates.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class PlayerGroup
{
    public string name;
    public Color color;
    public List<Sprite> icons;
    public bool open;

    public Sprite PickIcon()
    {
        return icons.PickRandom();
    }
}

[System.Serializable]
public class Player : NetworkBehaviour
{
    public PlayerManager player_manager;

    [SyncVar(hook = "OnScoreChange")] // if we pass in a variable to hook it will hook into that function call automatically
    public int score = 0;
    [SyncVar(hook = "OnReadyChange")] // if we pass in a variable to hook it will hook into that function call automatically
    public bool ready = false;
    [SyncVar(hook = "OnSpriteChange")]
    public string sprite_name;

    public GameObject ready_image;
    public GameObject score_panel;

    public Player player;

    public Avatars.Herd herd;

    private Text text;

    public Player(Sprite icon)
    {
    }

    public void Init(Sprite player_icon)
    {
        sprite_name = player_icon.name;
    }

	// Use this for initialization
	void Start() 
    {
        text = transform.FindChild("ScorePanel").FindChild("Score").GetComponent<Text>();
    }

    public void Ready()
    {
        ready_image.SetActive(true);
        ready = true;
    }

    public void OnScoreChange(int score)
    {
        // With a hook set, the incoming value is not written to the SyncVar field automatically,
        // so it is assigned here. The text is then punched and shows the new score.
        this.score = score;

        LeanTween.scale(text.rectTransform, Vector3.zero, 1f).setEase(LeanTweenType.punch);
        text.text = score.ToString();
    }

    public void OnReadyChange(bool ready)
    {
        print("ready change");
        this.ready = ready;
    }

    [ClientRpc]
    public void RpcSetPlayerSprite(string sprite_name)
    {
        OnSpriteChange(sprite_name);
    }

    public void OnSpriteChange(string sprite_name)
    {
        this.sprite_name = sprite_name;

        Image icon = transform.FindChild("IconPanel").FindChild("Icon").GetComponent<Image>();

        //Search the avatar list
        Avatars.Avatar file = GameObject.Find("GameManager").GetComponent<Avatars>().avatars.Find(f => f.sprite.name == sprite_name);

        // If the IconPanel/Icon child has no Image, an Image is added to this Player's own object
        // instead.
        if (icon == null)
        {
            gameObject.AddComponent<Image>().sprite = file.sprite;
        }
        else
        {
            icon.sprite = file.sprite;
        }

        herd = file.herd;
    }

}
