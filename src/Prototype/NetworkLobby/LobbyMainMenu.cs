/*
 * Holds lobby manager and panel references; enabling it does nothing.
 */
using UnityEngine;

namespace Prototype.NetworkLobby
{
    public class LobbyMainMenu : MonoBehaviour
    {
        public LobbyManager lobbyManager;

        public RectTransform lobbyPanel;


        public void OnEnable()
        { 
        }
    }
}
