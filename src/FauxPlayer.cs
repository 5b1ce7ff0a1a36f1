using UnityEngine;
using UnityEngine.Networking;

public class FauxPlayer : NetworkBehaviour {
	[SyncVar]
	public int score;
	[SyncVar]
	public string sprite_name;
	public string hn;

	// The engine's network build step writes these for each [SyncVar]; none runs here.
	public int Networkscore {
		get { return score; }
		set { score = value; }
	}

	public string Networksprite_name {
		get { return sprite_name; }
		set { sprite_name = value; }
	}
}
