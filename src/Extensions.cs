using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class Extensions {
	/// <summary>
	/// A random element, e.g. of a List or a HashSet.
	/// </summary>
	public static T PickRandom<T>(this ICollection<T> collection) {
		return collection.ElementAt(Random.Range(0, collection.Count));
	}
}
