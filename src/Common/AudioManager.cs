/*
 * Plays a clip on a throwaway GameObject placed at a transform's position, or at the origin when
 * there is none. It hands Coroutine.Create an iterator that destroys the object once the clip has
 * stopped.
 */
using System.Collections;
using UnityEngine;

public static class AudioManager
{
	public static AudioSource Play(AudioClip sound, Transform at)
	{
		GameObject go = new GameObject("Sound");
		if(at)
			go.transform.position = at.position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = sound;
		source.Play();
		Coroutine.Create(DestroyWhenDone(source));
		return source;
	}

	private static IEnumerator DestroyWhenDone(AudioSource source)
	{
		// Checks again after each yield until the source is gone or no longer playing.
		while(source && source.isPlaying)
			yield return null;
		Object.Destroy(source.gameObject);
	}
}
