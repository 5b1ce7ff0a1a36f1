/*
 * Drives LAN discovery through the "lan" command, which is given an address and a piece of data.
 * Console output is captured with Log and checked for the host or client messages. The tests also
 * read the manager's isNetworkActive and host_vote.
 */
using UnityEngine;
using Xunit;

public class NetworkTests : SceneTest
{
    static CustomNetworkManager Manager()
    {
        return Find<CustomNetworkManager>("NetworkManager");
    }

    [Fact]
    public void ADeviceThatAnotherVotesForStartsAsHost()
    {
        var log = Log(() => Commands.Run("lan 127.0.0.2 " + Manager().host_vote));
        // The two logs are joined, so "Started as host" is found whether the command or the frame
        // after it prints it.
        log += Log(() => Engine.Frame(1 / 30f));

        Assert.Contains("Started as host", log);
        Assert.True(Manager().isNetworkActive);
    }

    [Fact]
    public void ADeviceThatHearsAnotherVoteForItselfEndsAsItsClient()
    {
        var log = Log(() => Commands.Run("lan 127.0.0.2 127.0.0.2"));
        log += Log(() => Commands.Run("wait 3"));

        Assert.Contains("Started as client", log);
        Assert.DoesNotContain("Started as host", log);
        Assert.Equal("127.0.0.2", Find<NetworkDiscoveryBroadcaster>("Broadcaster").broadcastData);
        Assert.False(Find<NetworkDiscoveryListener>("Listener").isClient);
    }

    [Fact]
    public void ItsOwnBroadcastOrDataThatIsNoAddressStartsNothing()
    {
        Commands.Run("wait 0.5");
        Assert.False(Manager().isNetworkActive);

        Commands.Run("lan 127.0.0.2 nonsense");
        Commands.Run("wait 0.5");
        Assert.False(Manager().isNetworkActive);
        // Data that is not an address leaves host_vote at this device's own address.
        Assert.Equal(Manager().LocalIPAddress(), Manager().host_vote);
    }
}
