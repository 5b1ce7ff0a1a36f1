// Stand-in for Unity's UNet networking (UnityEngine.Networking), with no sockets: every frame each
// discovery running as client hears each broadcast on the network, those of this device's
// discoveries running as server and those of the other devices that the host adds to lan.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine.Networking
{
    /// <summary>
    /// Marks fields only and syncs nothing, unlike UNet, where server values reach each client.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }

    public class NetworkBehaviour : MonoBehaviour
    {
    }

    public static class NetworkServer
    {
        public static List<GameObject> spawned = new List<GameObject>();

        /// <summary>
        /// Only records the object, unlike UNet, which creates it on clients.
        /// </summary>
        public static void Spawn(GameObject obj)
        {
            spawned.Add(obj);
        }
    }

    public class NetworkManager : MonoBehaviour
    {
        public bool isNetworkActive;

        /// <summary>
        /// Only logs and sets the flag; UNet's StartHost starts a server and a local client.
        /// </summary>
        public void StartHost()
        {
            Debug.Log("Started as host");
            isNetworkActive = true;
        }

        public void StartClient()
        {
            Debug.Log("Started as client");
            isNetworkActive = true;
        }
    }

    public static class NetworkTransport
    {
        public static bool IsBroadcastDiscoveryRunning()
        {
            return Engine.Components().OfType<NetworkDiscovery>().Any(d => d.isServer);
        }
    }

    public class NetworkDiscovery : MonoBehaviour
    {
        /// <summary>What each other device on the network broadcasts, by its address.</summary>
        public static Dictionary<string, string> lan = new Dictionary<string, string>();

        static string local_address = Dns.GetHostEntry(Dns.GetHostName()).AddressList
            .First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

        public string broadcastData;
        public bool isServer;
        public bool isClient;

        /// <summary>
        /// Always true here; UNet's can return false.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        public bool StartAsServer()
        {
            isServer = true;
            return true;
        }

        public bool StartAsClient()
        {
            isClient = true;
            return true;
        }

        public void StopBroadcast()
        {
            isServer = false;
            isClient = false;
        }

        public virtual void OnReceivedBroadcast(string fromAddress, string data)
        {
        }

        public void Update()
        {
            if (!isClient)
                return;
            var heard = Engine.Components().OfType<NetworkDiscovery>().Where(d => d.isServer)
                .Select(d => new KeyValuePair<string, string>(local_address, d.broadcastData)).Concat(lan).ToList();
            foreach (var broadcast in heard)
                if (isClient)
                    OnReceivedBroadcast("::ffff:" + broadcast.Key, broadcast.Value);
        }
    }
}
