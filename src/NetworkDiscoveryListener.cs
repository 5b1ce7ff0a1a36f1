/*
 * Listens for peer broadcasts and runs a random vote on which address hosts. Start seeds
 * networked_addresses with the local IP and starts as a client. Each received broadcast adds the
 * sender's payload address to the set. If that payload equals this device's host_vote, the device
 * starts as host when the vote is its own IP, or as a client otherwise. If it does not match, the
 * device picks a new random vote from the known addresses and has the broadcaster resend it. Peers
 * keep re-voting until the broadcast data they receive agrees with their own vote.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine.Networking;
using Random = UnityEngine.Random;

public class NetworkDiscoveryListener : NetworkDiscovery
{
    
    private CustomNetworkManager network_manager;
    private bool start_ran;
    private HashSet<IPAddress> networked_addresses = new HashSet<IPAddress>();

    void Start()
    {
        network_manager = transform.parent.GetComponent<CustomNetworkManager>();

        networked_addresses.Add(network_manager.LocalIPAddress());

        if (!isClient) 
        {
            Initialize();
            StartAsClient(); 
        }

        start_ran = true;
    }

    public override void OnReceivedBroadcast(string fromAddress, string data)
    {
        fromAddress = fromAddress.Substring(fromAddress.LastIndexOf(':') + 1);

        IPAddress IPAddress = IPAddress.None;

        if (fromAddress == network_manager.LocalIPAddress().ToString())
        {
            return; // received our own broadcast
        }

        // If data does not parse, IPAddress stays IPAddress.None and the set is unchanged. The
        // match test below then compares None's text with the vote.
        try
        {
            IPAddress = IPAddress.Parse(data);
            networked_addresses.Add(IPAddress);
        }
        catch (Exception e)
        {
            print(e.Message);
        }
    
        //check for match
        if (IPAddress.ToString() == network_manager.host_vote.ToString())
        {
            print("Match");
            //Start as host if we are host
            if (network_manager.host_vote.ToString() == network_manager.LocalIPAddress().ToString())
            {
                network_manager.StartHost();
            }
            else
            {
                network_manager.StartClient();
            }

            StopBroadcast();

        } else

        {

            // When only the local address is known there is nothing to vote among. Otherwise a
            // random pick, which may be this device's own address, becomes the new vote and is
            // broadcast.
            if (networked_addresses.Count > 1)
            {
                network_manager.host_vote = networked_addresses.PickRandom();

                network_manager.broadcaster.UpdateData();
            }

        }
    }

    public System.Collections.IEnumerator StopBroadcastSoon()
    {

        yield return new WaitForSeconds(0.1f);

        StopBroadcast();
    }
}
