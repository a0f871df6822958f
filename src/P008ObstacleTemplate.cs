/*
 * Holds four obstacle rows keyed "1001" to "1004", each with a prefab path, a trigger sound id, an
 * animation name and a type number. The rows are kept in a static dictionary filled on the first
 * Dic call. Lis and Tem both call Dic before searching and return the stored row objects
 * themselves.
 */
using UnityEngine;
using System.Collections.Generic;

public class P008ObstacleTemplate
{
    public string key;
    public string PrefabPath;
    public string TriggerSoundID;
    public string PonyAni;
    public int Type;

    protected static Dictionary<string, P008ObstacleTemplate> msData = new Dictionary<string, P008ObstacleTemplate>();
    protected static bool msIsInit = false;
    public static List<P008ObstacleTemplate> Lis(params object[] keys)
    {
        Dic(); string tStringKeys = string.Empty;
        foreach (object t in keys) { tStringKeys += t.ToString() + ":"; }
        List<P008ObstacleTemplate> tTem = new List<P008ObstacleTemplate>();
        foreach (KeyValuePair<string, P008ObstacleTemplate> k in msData)
        {
            // Matching works on whole segments: Lis(1003) builds "1003:" and returns only the
            // PR_Banana row. Lis() with no parts returns all four rows.
            if ((k.Key.ToString() + ":").StartsWith(tStringKeys))
            {
                tTem.Add(k.Value);
            }
        }
        return tTem;
    }
    public static Dictionary<string, P008ObstacleTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            P008ObstacleTemplate tData = new P008ObstacleTemplate();
            tData.key = "1001";
            tData.PrefabPath = "Entities/Decoration/Prefab/PR_Obs_hurdle";
            tData.TriggerSoundID = "P008:004";
            tData.PonyAni = "raceMiss_05";
            // Each row has a different Type (1, 2, 4 and 3 in key order), so Type alone picks out
            // one row here.
            tData.Type = 1;
            msData.Add(tData.key, tData);

            tData = new P008ObstacleTemplate();
            tData.key = "1002";
            tData.PrefabPath = "Particles/PR_Obs_typhoon/PR_Obs_typhoon";
            tData.TriggerSoundID = "P008:005";
            tData.PonyAni = "raceMiss_01";
            tData.Type = 2;
            msData.Add(tData.key, tData);

            tData = new P008ObstacleTemplate();
            tData.key = "1003";
            tData.PrefabPath = "Entities/Items/Prefab/PR_Banana";
            tData.TriggerSoundID = "P008:007";
            tData.PonyAni = "raceMiss_02";
            tData.Type = 4;
            msData.Add(tData.key, tData);

            tData = new P008ObstacleTemplate();
            tData.key = "1004";
            tData.PrefabPath = "Entities/Decoration/Prefab/PR_Obs_snowCloud";
            tData.TriggerSoundID = "P008:006";
            // This is the only row with no animation name. Code reading PonyAni gets an empty
            // string here, not null.
            tData.PonyAni = string.Empty;
            tData.Type = 3;
            msData.Add(tData.key, tData);



        }
        return msData;
    }
    public static P008ObstacleTemplate Tem(params object[] keys)
    {
        Dic();
        System.Text.StringBuilder tBuilder = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1) { for (int i = 1; i < keys.Length; i++) { tBuilder.Append(":").Append(keys[i].ToString()); } }
        P008ObstacleTemplate tTemplate;
        // Tem(1004) looks up "1004". Any key outside the four returns null.
        if (msData.TryGetValue(tBuilder.ToString(), out tTemplate)) { return tTemplate; }else { return null; }
    }
}
