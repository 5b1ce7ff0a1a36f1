/*
 * Extends the network manager with a discovery broadcaster reference and a host vote, which Awake
 * sets to the first IPv4 address the local host name resolves to.
 */
using UnityEngine;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine.Networking;

public class CustomNetworkManager : NetworkManager
{
    public NetworkDiscoveryBroadcaster broadcaster;

    // Each device first votes for itself.
    public IPAddress host_vote;

    private void Awake()
    {
        host_vote = LocalIPAddress();
    }

    public IPAddress LocalIPAddress()
    {
        return Dns.GetHostEntry(Dns.GetHostName()).AddressList.First(a => a.AddressFamily == AddressFamily.InterNetwork);
    }
}
