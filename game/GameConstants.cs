/*
 * Holds static values shared across scenes, and a helper that adds a ready-to-use audio source to
 * an object.
 */
using System;
using UnityEngine;

[Serializable]
public class GameConstants
{
	[NonSerialized]
	public static int ExcavatorNo;
	[NonSerialized]
	public static int TotalLevel = 8;
	[NonSerialized]
	public static float LevelTime;
	[NonSerialized]
	public static int LevelNo;
	[NonSerialized]
	public static int LevelLockFrom = 1;

	public GameConstants()
	{
	}

	public virtual void ResetAll()
	{
		PlayerPrefs.SetInt("FirstTime", 0);
	}

	/// <summary>
	/// The new source is added to the given object. It is set up not to play on awake or loop, uses
	/// linear rolloff, and is stopped, so it plays only when Play is called.
	/// </summary>
	public static AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
	{
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.playOnAwake = false;
		audioSource.loop = false;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.Stop();
		return audioSource;
	}

	public virtual void Main()
	{
	}
}
