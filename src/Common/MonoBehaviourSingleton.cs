using UnityEngine;

/// <summary>
/// The scene's one T, found on first use (inactive ones too) and found again once destroyed.
/// </summary>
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
