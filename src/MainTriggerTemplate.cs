/*
 * Holds a fixed table of fifteen trigger rows keyed "1001" to "1015", each giving a prefab path, a
 * particle effect name, a sound id, a type number and a duration. Dic builds the rows into a
 * static dictionary on its first call and returns that same dictionary afterwards. Lis and Tem
 * call Dic first, then search it by colon-joined key parts. The rows fall into two groups whose
 * settings are identical within each group, so inside a group only the key tells the rows apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainTriggerTemplate
{
    /// <summary>
    /// This is also the dictionary key. Lis and Tem only ever compare against this text, so a row
    /// can only be reached through it.
    /// </summary>
    public string key;
    public string PrefabPath;
    public string ParticleEffect;
    public string SoundID;
    public int type;
    public int Duration;

    /// <summary>
    /// There is one table for the whole process. Returned rows are the stored objects, so an edit
    /// made by one caller is seen by every later lookup.
    /// </summary>
    protected static Dictionary<string, MainTriggerTemplate> msData = new Dictionary<string, MainTriggerTemplate>();
    /// <summary>
    /// This flag is set before any row is added. Any later Dic call skips the build block and
    /// returns the table as it stands.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Returns every row whose key, read as colon-separated parts, begins with the given parts.
    /// </summary>
    public static List<MainTriggerTemplate> Lis(params object[] keys)
    {
        Dic(); string tStringKeys = string.Empty;
        // Int and string parts produce the same text, so Lis(1001) and Lis("1001") both build the
        // prefix "1001:".
        foreach (object t in keys) { tStringKeys += t.ToString() + ":"; }
        List<MainTriggerTemplate> tTem = new List<MainTriggerTemplate>();
        foreach (KeyValuePair<string, MainTriggerTemplate> k in msData)
        {
            // Matching works on whole segments. Lis(10) builds "10:", and because "1001:" does not
            // start with "10:", it returns an empty list, not all fifteen rows. Lis() with no
            // parts returns every row.
            if ((k.Key.ToString() + ":").StartsWith(tStringKeys))
            {
                tTem.Add(k.Value);
            }
        }
        return tTem;
    }
    /// <summary>
    /// Returns the live dictionary, so a caller that adds or removes entries changes what Lis and
    /// Tem find.
    /// </summary>
    public static Dictionary<string, MainTriggerTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            // Keys "1001" to "1009" share prefab MainTrigger_07, effect "Step", sound "Main:018",
            // type 2 and Duration 5.
            MainTriggerTemplate tData = new MainTriggerTemplate();
            tData.key = "1001";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            // The sound id contains a colon of its own. It is only stored here, and the key
            // lookups in this class never split it.
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            // Dictionary.Add throws ArgumentException on a repeated key, so a copied block must
            // get a new key before it is added.
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1002";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1003";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1004";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1005";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1006";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1007";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1008";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1009";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_07";
            tData.ParticleEffect = "Step";
            tData.SoundID = "Main:018";
            tData.type = 2;
            tData.Duration = 5;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1010";
            // From "1010" to "1015" the rows switch to prefab MainTrigger_05, effect "Snow", sound
            // "Main:016", type 4 and Duration 3.
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1011";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1012";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1013";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1014";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);
            tData = new MainTriggerTemplate();
            tData.key = "1015";
            tData.PrefabPath = "Entities/Items/Prefab/MainTrigger/MainTrigger_05";
            tData.ParticleEffect = "Snow";
            tData.SoundID = "Main:016";
            tData.type = 4;
            tData.Duration = 3;
            msData.Add(tData.key, tData);

        }
        return msData;
    }
    /// <summary>
    /// Builds one key from the parts and returns the matching row, or null if there is none.
    /// </summary>
    public static MainTriggerTemplate Tem(params object[] keys)
    {
        Dic();
        // With no arguments, keys[0] throws IndexOutOfRangeException. A null first part throws
        // NullReferenceException.
        System.Text.StringBuilder tBuilder = new System.Text.StringBuilder(keys[0].ToString());
        // Extra parts are joined with colons, so Tem(1001, 2) looks for "1001:2". No row in this
        // table has that key, so it returns null; keys here take a single part.
        if (keys.Length > 1) { for (int i = 1; i < keys.Length; i++) { tBuilder.Append(":").Append(keys[i].ToString()); } }
        MainTriggerTemplate tTemplate;
        if (msData.TryGetValue(tBuilder.ToString(), out tTemplate)) { return tTemplate; }else { return null; }
    }
}
