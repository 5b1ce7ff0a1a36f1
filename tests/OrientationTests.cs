/*
 * Rotates the device with the "rotate" command and checks that the Players panel takes the
 * manager's portrait or landscape anchors. The panel should hold only the matching horizontal or
 * vertical layout group, and only the matching bank panel should stay active. It also checks where
 * the Stretch object lies, how long it is and which way it points.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OrientationTests : SceneTest
{
    [Fact]
    public void TurningTheDeviceRearrangesThePlayersAndTheBank()
    {
        var manager = Find<OrientationManager>("OrientationManager");
        var players = Find<RectTransform>("Players");

        Commands.Run("rotate portrait");
        // The short wait runs frames so the orientation change has been applied before its results
        // are read.
        Commands.Run("wait 0.1");
        Assert.Equal(manager.portrait_player_panel_rect.anchorMin, players.anchorMin);
        Assert.Equal(manager.portrait_player_panel_rect.anchorMax, players.anchorMax);
        Assert.NotNull(players.GetComponent<HorizontalLayoutGroup>());
        Assert.Null(players.GetComponent<VerticalLayoutGroup>());
        Assert.True(manager.portrait_bank_panel_rect.activeSelf);
        Assert.False(manager.landscape_bank_panel_rect.activeSelf);

        Commands.Run("rotate landscape");
        Commands.Run("wait 0.1");
        Assert.Equal(manager.landscape_player_panel_rect.anchorMin, players.anchorMin);
        Assert.Equal(manager.landscape_player_panel_rect.anchorMax, players.anchorMax);
        Assert.NotNull(players.GetComponent<VerticalLayoutGroup>());
        Assert.Null(players.GetComponent<HorizontalLayoutGroup>());
        Assert.True(manager.landscape_bank_panel_rect.activeSelf);
        Assert.False(manager.portrait_bank_panel_rect.activeSelf);
    }

    [Fact]
    public void StretchLiesFromItsStartToItsEnd()
    {
        var stretch = Find<Transform>("Stretch");

        // The expected values fit ends at (5, 1) and (0, 0): their midpoint is (2.5, 0.5), the
        // length is √(5² + 1²) = √26, and right is (−5, −1) divided by √26, compared to five
        // decimal places.
        Assert.Equal(new Vector3(2.5f, 0.5f, 0), stretch.position);
        Assert.Equal(Math.Sqrt(26), stretch.localScale.x, 5);
        Assert.Equal(-5 / Math.Sqrt(26), stretch.right.x, 5);
        Assert.Equal(-1 / Math.Sqrt(26), stretch.right.y, 5);
    }
}
