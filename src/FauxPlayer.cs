/*
 * Holds a player's score, sprite name and herd name; two are SyncVars.
 */
using UnityEngine;
using UnityEngine.Networking;

public class FauxPlayer : NetworkBehaviour {
	[SyncVar]
	public int score;
	[SyncVar]
	public string sprite_name;
	public string herd_name;
}
