using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game-wide helpers: sounds by SoundTemplate key, particles and purchase state.
/// </summary>
public static class Common
{
	#region Sound

	private static int msLastSoundID = 0;
	/// <summary>
	/// Sounds started by PlaySoundEffect: id to template key and source.
	/// </summary>
	private static Dictionary<int, KeyValuePair<string, AudioSource>> msSounds = new Dictionary<int, KeyValuePair<string, AudioSource>>();

	public static int PlaySoundEffect(string key)
	{
		return PlaySoundEffect(key, 0f);
	}

	/// <summary>
	/// Plays one of the key's clips, picked at random, after the key's delay plus this one. Nothing
	/// plays while one of its mutex keys plays; its stop keys are stopped first. Returns the id
	/// StopSoundEffect takes, or -1 when nothing plays (unknown key, no clip, mutex, mute).
	/// </summary>
	public static int PlaySoundEffect(string key, float delay)
	{
		SoundTemplate st = SoundTemplate.Tem(key);
		if (st == null || st.Name == string.Empty) {
			return -1;
		}
		foreach (string mutexKey in st.MutexSoundID.Split(',')) {
			if (IsPlaySoundEffect(mutexKey)) {
				return -1;
			}
		}
		foreach (string stopKey in st.MutexAndStopSoundID.Split(',')) {
			StopSoundEffect(stopKey);
		}
		List<int> ended = new List<int>();
		foreach (KeyValuePair<int, KeyValuePair<string, AudioSource>> sound in msSounds) {
			if (!IsPlaying(sound.Value.Value)) {
				ended.Add(sound.Key);
			}
		}
		foreach (int id in ended) {
			msSounds.Remove(id);
		}
		AudioSource source = PlayClip(st, delay);
		if (source == null) {
			return -1;
		}
		msSounds.Add(++msLastSoundID, new KeyValuePair<string, AudioSource>(key, source));
		return msLastSoundID;
	}

	/// <summary>
	/// Plays one of the key's clips and forgets it: no id, no mutex.
	/// </summary>
	public static void PlaySoundEffectOneShot(string key)
	{
		SoundTemplate st = SoundTemplate.Tem(key);
		if (st != null && st.Name != string.Empty) {
			PlayClip(st, 0f);
		}
	}

	private static AudioSource PlayClip(SoundTemplate st, float delay)
	{
		string[] names = st.Name.Split(':');
		AudioClip clip = Resources.Load<AudioClip>("Audio/" + names[Random.Range(0, names.Length)]);
		return WJSound2D.PlayEffect(clip, st.IsLoop, st.Volume, (int)((st.Delay + delay) * 1000));
	}

	private static bool IsPlaying(AudioSource source)
	{
		return source != null && source.isPlaying;
	}

	public static bool IsPlaySoundEffect(string key)
	{
		foreach (KeyValuePair<string, AudioSource> sound in msSounds.Values) {
			if (sound.Key == key && IsPlaying(sound.Value)) {
				return true;
			}
		}
		return false;
	}

	public static void StopSoundEffect(int id)
	{
		KeyValuePair<string, AudioSource> sound;
		if (msSounds.TryGetValue(id, out sound)) {
			if (IsPlaying(sound.Value)) {
				sound.Value.Stop();
			}
			msSounds.Remove(id);
		}
	}

	public static void StopSoundEffect(string key)
	{
		List<int> ids = new List<int>();
		foreach (KeyValuePair<int, KeyValuePair<string, AudioSource>> sound in msSounds) {
			if (sound.Value.Key == key) {
				ids.Add(sound.Key);
			}
		}
		foreach (int id in ids) {
			StopSoundEffect(id);
		}
	}

	#endregion

	#region Purchases, particles, ads

	/// <summary>
	/// The store's "get all" pack, which holds every other.
	/// </summary>
	public static bool IsInAppPurchased()
	{
		return Store.IsPurchased("GetAll");
	}

	public static bool IsPonyPurchased()
	{
		return IsInAppPurchased() || Store.IsPurchased("Pony");
	}

	public static bool IsDressPurchased()
	{
		return IsInAppPurchased() || Store.IsPurchased("Dress");
	}

	public static bool IsGamePurchased()
	{
		return IsInAppPurchased() || Store.IsPurchased("Game");
	}

	public static bool IsItemPurchased()
	{
		return IsInAppPurchased() || Store.IsPurchased("Item");
	}

	public static bool IsAdsRemoved()
	{
		return IsInAppPurchased() || Store.IsPurchased("NoAds");
	}

	/// <summary>
	/// Whether the pony of that key was unlocked with gems (kept in PlayerPrefs).
	/// </summary>
	public static bool IsPonyGemPurchased(string key)
	{
		return PlayerPrefs.GetInt("[pony_gem_purchased_" + key + "]", 0) == 1;
	}

	public static void SetPonyGemPurchased(string key)
	{
		PlayerPrefs.SetInt("[pony_gem_purchased_" + key + "]", 1);
		PlayerPrefs.Save();
	}

	public static string GetIapIslandPrice(string storeKey)
	{
		return Billing.GetPrice(StoreTemplate.Tem(storeKey).IapId);
	}

	/// <summary>
	/// Plays the effect prefab Particles/NAME/NAME at parent; it is destroyed after duration
	/// seconds, or kept when duration is negative.
	/// </summary>
	public static ParticleSystem ShowParticles(string name, GameObject parent, float duration = -1)
	{
		GameObject go = WJUtils.InstantiatePrefab("Particles/" + name + "/" + name, parent, true);
		if (duration >= 0) {
			Object.Destroy(go, duration);
		}
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		ps.Play();
		return ps;
	}

	/// <summary>
	/// An interstitial at that place in the game, unless ads were bought off.
	/// </summary>
	public static void ShowChartBoost(bool flag1, bool flag2, WJUtils.ChartboostLocation location)
	{
		if (!IsAdsRemoved()) {
			Ads.ShowChartboost(location.ToString());
		}
	}

	#endregion
}
