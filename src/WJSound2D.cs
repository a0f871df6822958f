using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays 2D sounds, one background music and any number of effects, on AudioSources of a
/// GameObject kept across scenes. Mute is saved; while muted no effect starts and the music is
/// silent.
/// </summary>
public static class WJSound2D
{
	public static event ED_Void_B OnMuteCallback;

	private static GameObject msRoot;
	private static AudioSource msMusic;
	private static List<AudioSource> msEffects = new List<AudioSource>();

	public static bool Mute
	{
		get
		{
			return PlayerPrefs.GetInt("[sound_mute]", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("[sound_mute]", value ? 1 : 0);
			PlayerPrefs.Save();
			if (value) {
				StopAllEffect();
			}
			if (msMusic != null) {
				msMusic.mute = value;
			}
			if (OnMuteCallback != null) {
				OnMuteCallback(value);
			}
		}
	}

	private static AudioSource AddSource()
	{
		if (msRoot == null) {
			msRoot = new GameObject("WJSound2D");
			Object.DontDestroyOnLoad(msRoot);
		}
		return msRoot.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Plays the clip on a source of its own after delayMs milliseconds; returns that source, or
	/// null while muted. Sources of ended effects are removed here.
	/// </summary>
	public static AudioSource PlayEffect(AudioClip clip, bool loop, float volume, int delayMs)
	{
		for (int i = msEffects.Count - 1; i >= 0; i--) {
			AudioSource ended = msEffects[i];
			if (ended == null || !ended.isPlaying) {
				if (ended != null) {
					Object.Destroy(ended);
				}
				msEffects.RemoveAt(i);
			}
		}
		if (Mute) {
			return null;
		}
		AudioSource source = AddSource();
		source.clip = clip;
		source.loop = loop;
		source.volume = volume;
		source.PlayDelayed(delayMs / 1000f);
		msEffects.Add(source);
		return source;
	}

	public static void StopAllEffect()
	{
		for (int i = 0; i < msEffects.Count; i++) {
			if (msEffects[i] != null) {
				msEffects[i].Stop();
			}
		}
	}

	/// <summary>
	/// Loops the clip at the Resources path as the one background music.
	/// </summary>
	public static void PlayBackgroundMusic(string name)
	{
		if (msMusic == null) {
			msMusic = AddSource();
		}
		msMusic.clip = Resources.Load<AudioClip>(name);
		msMusic.loop = true;
		msMusic.mute = Mute;
		msMusic.Play();
	}

	public static void PauseBackgroundMusic()
	{
		if (msMusic != null) {
			msMusic.Pause();
		}
	}

	public static void ResumeBackgroundMusic()
	{
		if (msMusic != null) {
			msMusic.Play();
		}
	}
}
