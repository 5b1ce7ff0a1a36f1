/*
 * Creates a faux player at this object's pose, gives it a random score and an avatar from avatars,
 * then spawns it over the network through NetworkServer.Spawn.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MySpawner : NetworkBehaviour {
	public Avatars avatars;
	public GameObject fauxPrefab;

	public void Spawn() {
		print("spawn a faux");
		var obj = 
			(GameObject)Instantiate(
				fauxPrefab,
				transform.position,
				transform.rotation);

		var new_faux = obj.GetComponent<FauxPlayer>();

		// The integer Range excludes its maximum, so scores run from 10 to 199.
		new_faux.score = Random.Range(10, 200);
		var avatar = avatars.PickAvatar();
		new_faux.herd_name = avatar.herd.herd_name;
		new_faux.sprite_name = avatar.sprite.name;
		NetworkServer.Spawn(obj);
	}

	public void Test() {

	}
}
