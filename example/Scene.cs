// Builds the scene that the engine would load (engine scenes are not written; this takes their
// place), with the fields wired as the engine's inspector would.
using System;
using System.Collections.Generic;
using System.Linq;
using CompleteProject;
using Prototype.NetworkLobby;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// The parentless objects in creation order; Build hands each to Engine.Load at its end, and
    /// Prefab takes templates out.
    /// </summary>
    static List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// With a parent the object is attached with worldPositionStays false; without one it becomes a
    /// root. Components are added in the order given.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var obj = new GameObject(name);
        if (parent)
            obj.transform.SetParent(parent.transform, false);
        else
            roots.Add(obj);
        foreach (var type in components)
            obj.AddComponent(type);
        return obj;
    }

    // Prefabs are kept out of the scene.
    static GameObject Prefab(GameObject obj)
    {
        // The object still exists and is kept in a field as a template, but Build never loads it.
        roots.Remove(obj);
        return obj;
    }

    static void Size(GameObject obj, float width, float height)
    {
        ((RectTransform)obj.transform).sizeDelta = new Vector2(width, height);
    }

    /// <summary>
    /// Makes a canvas with its own camera and a panel component of the given type; dynamic sets
    /// expand_button and inventory on either panel type, so a missing field fails only at run time.
    /// Button and inventory are roots of their own.
    /// </summary>
    static void Panel(string name, Type type)
    {
        var canvas = Make(name + "Canvas", null, typeof(Canvas));
        Size(canvas, 300, 200);
        canvas.GetComponent<Canvas>().worldCamera = Make(name + "Camera", null, typeof(Camera)).GetComponent<Camera>();
        dynamic panel = canvas.AddComponent(type);
        panel.expand_button = Make(name + "Button", null, typeof(Image));
        panel.expand_button.GetComponent<Image>().color = Color.black;
        panel.inventory = Make(name + "Inventory", null);
        // Every panel gets a Background with a Diagonal child; only the store panel gets a
        // StoreItems grid.
        Make("Diagonal", Make("Background", canvas));
        if (type == typeof(StoreCanvas))
            Make("StoreItems", canvas, typeof(GridLayoutGroup));
    }

    public static void Build()
    {
        // Clearing first keeps an earlier call's roots from being loaded again.
        roots.Clear();

        var avatars = Make("GameManager", null, typeof(Avatars)).GetComponent<Avatars>();
        // Eight avatars, each a sprite named for the animal and a herd named by adding s, e.g. cat
        // and cats.
        foreach (var animal in new[] { "cat", "dog", "horse", "rabbit", "tiger", "zebra", "panda", "koala" })
            avatars.avatars.Add(new Avatars.Avatar { sprite = new Sprite { name = animal }, herd = new Avatars.Herd { herd_name = animal + "s" } });

        var canvas = Make("Canvas", null);
        // Named Grid so the commands' GameObject.Find lookup finds it.
        var grid = Make("Grid", canvas, typeof(LetterGrid), typeof(GridLayoutGroup), typeof(WordFind), typeof(HighlightManager));
        Size(grid, 600, 600);
        var letter_grid = grid.GetComponent<LetterGrid>();
        // WordFind.Demo passes these sizes into its puzzle options.
        letter_grid.grid_width = 10;
        letter_grid.grid_height = 10;
        // The letter square template gets a Letter text and an Image child; the image starts at
        // alpha 0, which show prints as unlit.
        letter_grid.letter_square = Prefab(Make("LetterSquare", null, typeof(LetterSquare), typeof(InputHandler)));
        Make("Letter", letter_grid.letter_square, typeof(Text), typeof(Animate));
        Make("Image", letter_grid.letter_square, typeof(Image)).GetComponent<Image>().color = new Color(0, 0, 0, 0);
        letter_grid.word_square = Prefab(Make("WordSquare", null, typeof(Text)));
        var highlights = grid.GetComponent<HighlightManager>();
        // Highlights go into their own container on the canvas, not under the grid.
        highlights.highlight_container = Make("Highlights", canvas);
        highlights.highlight = Prefab(Make("Highlight", null, typeof(Highlight), typeof(Image)));
        // Only the landscape bank has a WordBank; Highlight.Check and show look up WordBankPanel
        // by name beside the grid, so the name and parent must stay.
        var landscape_bank = Make("WordBankPanel", canvas, typeof(WordBank));
        var portrait_bank = Make("WordBankPanelPortrait", canvas);

        var players = Make("Players", canvas, typeof(PlayerManager));
        var player_manager = players.GetComponent<PlayerManager>();
        player_manager.main_player_image = Make("MainPlayerImage", canvas, typeof(Image)).GetComponent<Image>();
        // Four open groups, red, green, blue and yellow, each given the next two avatar sprites:
        // group 1 gets cat and dog, group 4 panda and koala.
        var colors = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
        player_manager.player_groups = colors.Select((color, i) => new PlayerGroup
        {
            name = "group " + (i + 1), color = color, open = true,
            icons = avatars.avatars.Skip(2 * i).Take(2).Select(a => a.sprite).ToList()
        }).ToList();
        // The player template has an icon, a score text and a Ready child that starts inactive.
        var player = Prefab(Make("Player", null, typeof(Player)));
        Make("Icon", Make("IconPanel", player), typeof(Image));
        Make("Score", Make("ScorePanel", player), typeof(Text));
        player.GetComponent<Player>().ready_image = Make("Ready", player);
        player.GetComponent<Player>().ready_image.SetActive(false);
        player_manager.player_object = player;
        Make("WhosThatAnimal", canvas, typeof(Image), typeof(WhosThatAnimal));

        var spawner = Make("Spawner", null, typeof(MySpawner)).GetComponent<MySpawner>();
        spawner.avatars = avatars;
        // The faux player template is kept out of the scene like the other prefabs.
        spawner.fauxPrefab = Prefab(Make("FauxPlayer", null, typeof(FauxPlayer)));

        var network_manager = Make("NetworkManager", null, typeof(CustomNetworkManager));
        // The broadcaster is referenced by the manager; the listener is only a child.
        network_manager.GetComponent<CustomNetworkManager>().broadcaster =
            Make("Broadcaster", network_manager, typeof(NetworkDiscoveryBroadcaster)).GetComponent<NetworkDiscoveryBroadcaster>();
        Make("Listener", network_manager, typeof(NetworkDiscoveryListener));

        var lobby_menu = Make("LobbyMainMenu", null, typeof(LobbyMainMenu)).GetComponent<LobbyMainMenu>();
        lobby_menu.lobbyManager = Make("LobbyManager", null, typeof(LobbyManager)).GetComponent<LobbyManager>();
        lobby_menu.lobbyPanel = (RectTransform)Make("LobbyPanel", lobby_menu.gameObject).transform;

        Make("Purchaser", null, typeof(Purchaser));
        Panel("Store", typeof(StoreCanvas));
        Panel("Info", typeof(InfoCanvas));

        var orientation = Make("OrientationManager", null, typeof(OrientationManager));
        var orientation_manager = orientation.GetComponent<OrientationManager>();
        orientation_manager.player_panel = players;
        // Landscape anchors take the right fifth at full height, 0.8 to 1 across; portrait takes
        // the top 15% at full width, 0.85 to 1 up.
        orientation_manager.landscape_player_panel_rect = (RectTransform)Make("LandscapePlayerPanel", orientation).transform;
        orientation_manager.landscape_player_panel_rect.anchorMin = new Vector2(0.8f, 0);
        orientation_manager.landscape_player_panel_rect.anchorMax = new Vector2(1, 1);
        orientation_manager.portrait_player_panel_rect = (RectTransform)Make("PortraitPlayerPanel", orientation).transform;
        orientation_manager.portrait_player_panel_rect.anchorMin = new Vector2(0, 0.85f);
        orientation_manager.portrait_player_panel_rect.anchorMax = new Vector2(1, 1);
        orientation_manager.landscape_bank_panel_rect = landscape_bank;
        orientation_manager.portrait_bank_panel_rect = portrait_bank;

        Make("Stretch", null, typeof(Stretch));

        // Loading comes last, after every field above is set.
        foreach (var root in roots)
            Engine.Load(root);
    }
}
