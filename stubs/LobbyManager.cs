// Stand-in for the network lobby sample's LobbyManager, which LobbyMainMenu holds and never calls.
using UnityEngine;

namespace Prototype.NetworkLobby
{
    public class LobbyManager : MonoBehaviour
    {
    }
}
