/*
 * Holds a fixed table of four pony entries, built lazily into a shared static dictionary on the
 * first call to Dic. Lis and Tem both call Dic first, so any lookup fills the table. Tem joins its
 * keys with colons and needs an exact match, while Lis returns every entry whose key begins with
 * those joined parts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PonyTemplate
{
    public string key;

    public string Icon;

    public string Icon1;

    public bool IsLocked;

    public int GemUnlockCount;

    public string PrefabPathName;

    /// <summary>
    /// Shared by all callers and filled once by Dic, with msIsInit guarding the fill.
    /// </summary>
    protected static Dictionary<string, PonyTemplate> msData = new Dictionary<string, PonyTemplate>();

    protected static bool msIsInit = false;

    public static List<PonyTemplate> Lis(params object[] keys)
	{
		Dic();
		string text = string.Empty;
		foreach (object obj in keys)
		{
			// Each key is followed by a colon, so ("1001") gives "1001:". With no keys the text
			// stays empty and every entry matches.
			text = text + obj.ToString() + ":";
		}
		List<PonyTemplate> list = new List<PonyTemplate>();
		foreach (KeyValuePair<string, PonyTemplate> keyValuePair in msData)
		{
			// Adding ":" to the stored key makes matching work on whole parts: "1001:" matches key
			// "1001", but "10:" does not.
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, PonyTemplate> Dic()
	{
		if (!msIsInit)
		{
			// The flag stops a second fill, where msData.Add would throw on the repeated keys.
			msIsInit = true;
			PonyTemplate ponyTemplate = new PonyTemplate();
			ponyTemplate.key = "1001";
			ponyTemplate.Icon = "PonyIcon_01";
			ponyTemplate.Icon1 = "PonyIcon_01a";
			ponyTemplate.IsLocked = false;
			ponyTemplate.GemUnlockCount = 0;
			ponyTemplate.PrefabPathName = "Entities/Characters/Prefab/CH_01";
			PonyTemplate.msData.Add(ponyTemplate.key, ponyTemplate);
			ponyTemplate = new PonyTemplate();
			ponyTemplate.key = "1002";
			ponyTemplate.Icon = "PonyIcon_02";
			ponyTemplate.Icon1 = "PonyIcon_02a";
			ponyTemplate.IsLocked = true;
			ponyTemplate.GemUnlockCount = 699;
			ponyTemplate.PrefabPathName = "Entities/Characters/Prefab/CH_02";
			PonyTemplate.msData.Add(ponyTemplate.key, ponyTemplate);
			ponyTemplate = new PonyTemplate();
			ponyTemplate.key = "1003";
			ponyTemplate.Icon = "PonyIcon_03";
			ponyTemplate.Icon1 = "PonyIcon_03a";
			ponyTemplate.IsLocked = true;
			ponyTemplate.GemUnlockCount = 799;
			ponyTemplate.PrefabPathName = "Entities/Characters/Prefab/CH_03";
			PonyTemplate.msData.Add(ponyTemplate.key, ponyTemplate);
			ponyTemplate = new PonyTemplate();
			ponyTemplate.key = "1004";
			ponyTemplate.Icon = "PonyIcon_04";
			ponyTemplate.Icon1 = "PonyIcon_04a";
			ponyTemplate.IsLocked = true;
			ponyTemplate.GemUnlockCount = 899;
			ponyTemplate.PrefabPathName = "Entities/Characters/Prefab/CH_04";
			PonyTemplate.msData.Add(ponyTemplate.key, ponyTemplate);
		}
		return PonyTemplate.msData;
	}

	public static PonyTemplate Tem(params object[] keys)
	{
		Dic();
		// keys[0] is read without a check, so an empty keys array throws here.
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		PonyTemplate result;
		if (msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			return result;
		}
		// Returns null when no key matches exactly.
		return null;
	}
}
