/*
 * Picks a uniformly random element; Unity's int Range excludes the maximum, and an empty list
 * throws.
 */
using System.Collections.Generic;

public static class ListExtension
{
	public static T RandomElement<T>(this List<T> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}
}
