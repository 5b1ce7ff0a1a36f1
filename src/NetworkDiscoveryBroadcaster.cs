/*
 * Broadcasts this device on the local network for discovery by peers. Start reads the
 * CustomNetworkManager on the parent object, broadcasts the local IP address as its data and
 * starts as a server. UpdateData later switches the payload to the manager's host_vote. It then
 * restarts broadcasting through a coroutine that waits each frame until NetworkTransport reports
 * discovery stopped, and only then reinitializes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine.Networking;

[Serializable]
public class NetworkDiscoveryBroadcaster : NetworkDiscovery
{
    private CustomNetworkManager network_manager;
    private bool restart;
    private bool start_ran;

    private void OnEnable()
    {

    }

    private void Start()
    {
        network_manager = transform.parent.GetComponent<CustomNetworkManager>();

        broadcastData = network_manager.LocalIPAddress().ToString();

        if(!isServer)
        {
            Initialize();
            StartAsServer();
        }

        start_ran = true;

    }

    public void UpdateData()
    {
        broadcastData = network_manager.host_vote.ToString();

        // While a restart is pending, the flag stops a second coroutine from starting. The new
        // broadcastData is already set before the pending Initialize runs, so it still goes out.
        if (!restart)
        {
            StartCoroutine(Restart());
        }
    }

    public System.Collections.IEnumerator Restart()
    {
        restart = true;

        StopBroadcast();

        while(NetworkTransport.IsBroadcastDiscoveryRunning())
        {
            yield return 0;
        }

        Initialize();
        StartAsServer();

        restart = false;
    }

}
