/*
 * Keeps a list of avatars, each a sprite with a herd name; Awake stores the instance statically,
 * and PickAvatar returns a random entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Avatars : MonoBehaviour {
	public static Avatars _instance;

	public List<Avatar> avatars = new List<Avatar>();

	[System.Serializable]
	public class Avatar {
		public Sprite sprite;
		public Herd herd;
	}

	[System.Serializable]
	public class Herd {
		public string herd_name;
	}

	void Awake() {
		_instance = this;
	}

	public Avatar PickAvatar() {
		return avatars.PickRandom();
	}
}
