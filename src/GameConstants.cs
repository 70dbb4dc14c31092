/*
 * Holds static level counters plus helpers that attach an idle audio source to an object and log
 * damage.
 */
using UnityEngine;

public static class GameConstants {

	public static int levelNo = 0;

	public static int LockFrom = 1;

	public static void Reset()
	{
	}

	public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject) {
		var audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		// The returned source stays silent until the caller plays it.
		audioSource.playOnAwake = false;
		audioSource.loop = false;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Stop();
		
		return audioSource;
	}

	public static void ApplyDamage(float damage)
	{
		Debug.Log("damage " + damage);
	}
}
