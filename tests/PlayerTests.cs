/*
 * Checks how PlayerManager adds and removes players and shows each player's score, icon and ready
 * mark. It also covers the spawner's faux player, the shrinking WhosThatAnimal image, and setting
 * the main player image. Parts of a player are reached through a named panel and then a named
 * child.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    static T Part<T>(Player player, string panel, string name)
    {
        // Throws a NullReferenceException if either the panel or the child is missing.
        return player.transform.FindChild(panel).FindChild(name).GetComponent<T>();
    }

    [Fact]
    public void AddedPlayersTakeGroupsAndCanBeRemoved()
    {
        var manager = Find<PlayerManager>("Players");
        manager.AddPlayers(3);

        Assert.Equal(3, manager.players.Count);
        Assert.All(manager.players, p => Assert.Equal(manager.transform, p.transform.parent));
        // Each player's icon sprite must appear in exactly one group's icons, and Single fails
        // otherwise.
        var groups = manager.players.Select(p => manager.player_groups.Single(g => g.icons.Contains(Part<Image>(p, "IconPanel", "Icon").sprite))).ToList();
        // Three different groups, none left open, and the score text of each player is coloured
        // like its group.
        Assert.Equal(3, groups.Distinct().Count());
        Assert.All(groups, g => Assert.False(g.open));
        Assert.Equal(groups.Select(g => g.color), manager.players.Select(p => Part<Text>(p, "ScorePanel", "Score").color));

        manager.RemovePlayer(manager.players[0]);
        Assert.Equal(2, manager.players.Count);
    }

    [Fact]
    public void APlayerShowsItsScoreItsAnimalAndThatItIsReady()
    {
        var manager = Find<PlayerManager>("Players");
        manager.AddPlayers(2);
        Engine.Frame(1 / 30f);
        var player = manager.players[1];

        player.OnScoreChange(7);
        // The wait lets the score change finish, so the text reads 7 and the score's scale is back
        // at one.
        Commands.Run("wait 1.1");
        var score = Part<Text>(player, "ScorePanel", "Score");
        Assert.Equal("7", score.text);
        Assert.Equal(7, player.score);
        Assert.Equal(Vector3.one, score.transform.localScale);

        player.RpcSetPlayerSprite("zebra");
        Assert.Equal("zebra", Part<Image>(player, "IconPanel", "Icon").sprite.name);
        Assert.Equal("zebras", player.herd.herd_name);

        player.Ready();
        Assert.True(player.transform.FindChild("Ready").gameObject.activeSelf);
        Assert.False(manager.players[0].transform.FindChild("Ready").gameObject.activeSelf);
    }

    [Fact]
    public void SpawnMakesAFauxPlayerWithAnAvatar()
    {
        Find<MySpawner>("Spawner").Spawn();

        var faux = Find<FauxPlayer>("FauxPlayer(Clone)");
        // InRange includes both ends, so the score must lie from 10 to 199.
        Assert.InRange(faux.score, 10, 199);
        Assert.Contains(Find<Avatars>("GameManager").avatars, a => a.herd.herd_name == faux.herd_name && a.sprite.name == faux.sprite_name);
        Assert.Contains(faux.gameObject, NetworkServer.spawned);
    }

    [Fact]
    public void WhosThatAnimalShrinksAwayAndComesBackAsAnAvatar()
    {
        var animal = Find<Image>("WhosThatAnimal");
        Commands.Run("wait 0.75");
        Assert.Equal(Vector3.zero, animal.transform.localScale);
        // After 0.75 s the image has shrunk to zero; after 1.52 s in all it is back at full size
        // with an avatar's sprite.
        Commands.Run("wait 0.77");
        Assert.Equal(Vector3.one, animal.transform.localScale);
        Assert.Contains(Find<Avatars>("GameManager").avatars, a => a.sprite == animal.sprite);
    }

    [Fact]
    public void TheMainPlayerImageIsSetOnce()
    {
        var manager = Find<PlayerManager>("Players");
        var avatars = Find<Avatars>("GameManager").avatars;
        manager.SetMainPlayerImage(avatars[0].sprite);
        // The second call must change nothing: the first sprite stays.
        manager.SetMainPlayerImage(avatars[1].sprite);
        Assert.Equal(avatars[0].sprite, manager.main_player_image.sprite);
    }
}
