using UnityEngine;

/// <summary>
/// A sound object of the scene; paused is stopped part way, as an AudioSource keeps its time
/// when paused.
/// </summary>
[AddComponentMenu("Audio/Audio Object")]
public class AudioObjectComponent : MonoBehaviour
{
	[SerializeField]
	private AudioSource audioSource;

	public bool IsPlaying
	{
		get
		{
			return audioSource.isPlaying;
		}
	}

	public bool IsPaused
	{
		get
		{
			return !audioSource.isPlaying && audioSource.time > 0f;
		}
	}
}
