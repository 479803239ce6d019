/*
 * Lazily finds a loaded component of type T, inactive ones included, and searches again once the
 * cached one is destroyed. It returns null when none exists.
 */
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if(!instance)
				instance = FindObjectOfType<T>(true);
			return instance;
		}
	}
}
