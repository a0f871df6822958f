/*
 * Holds default dress-up resource entries as 36 rows keyed "prefix:slot", with prefixes 1001 to
 * 1004 and slots 1 to 9, built in code on first use. Dic fills the static msData once under
 * msIsInit and returns it, and Lis and Tem call Dic first, so no setup call is needed. Tem does an
 * exact lookup of its colon-joined arguments and returns null on a miss. Lis returns every row
 * whose key starts with the given segments, such as all nine slots of one prefix. The four
 * prefixes carry identical values slot for slot.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Tem and Lis hand out the stored instance, so writing to ResName or LocationAdjust changes that
/// row for every later caller.
/// </summary>
public class DefaultDressupTemplate
{
    /// <summary>
    /// Two segments joined by ":": a prefix from 1001 to 1004, then a slot from 1 to 9. Keys must
    /// be unique, because Add throws on a duplicate.
    /// </summary>
    public string key;
    /// <summary>
    /// A resource path, or empty on slots 1, 5, 6 and 8. Slot 9 points under a Prefab folder, and
    /// the other non-empty slots point under a Texture folder.
    /// </summary>
    public string ResName;
    /// <summary>
    /// Non-empty only on slot 9, where it is "_04", the same suffix that ends that row's ResName.
    /// </summary>
    public string LocationAdjust;
    /// <summary>
    /// Shared by all callers; it is empty until the first Dic call and holds 36 rows afterwards.
    /// </summary>
    protected static Dictionary<string, DefaultDressupTemplate> msData = new Dictionary<string, DefaultDressupTemplate>();
    /// <summary>
    /// Once true, Dic skips the fill block; nothing in this class resets it.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Prefix match on whole segments. Lis(1002) builds "1002:", and each stored key gets a
    /// trailing ":" (e.g. "1002:3:"), so all nine slots of 1002 return. Lis(1002, 3) builds
    /// "1002:3:" and returns that row alone. The trailing colon stops it matching a key such as
    /// "1002:30" if one were added. Lis() returns all 36 rows.
    /// </summary>
    public static List<DefaultDressupTemplate> Lis(params object[] keys)
    {
        Dic();
        string qkey = string.Empty;
        foreach (var singleKey in keys)
        {
            qkey += singleKey.ToString() + ":";
        }

        List<DefaultDressupTemplate> v_lis = new List<DefaultDressupTemplate>();
        // Full scan on each call; order follows Dictionary enumeration, so sort the result if slot
        // order matters.
        foreach (KeyValuePair<string, DefaultDressupTemplate> pair in msData)
        {
            string singleKey1 = pair.Key.ToString() + ":";
            if (singleKey1.StartsWith(qkey))
            {
                v_lis.Add(pair.Value);
            }
        }
        return v_lis;
    }
    /// <summary>
    /// Builds the 36 rows once and returns the live dictionary on every call, including calls made
    /// after the fill block has been skipped.
    /// </summary>
    public static Dictionary<string, DefaultDressupTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is raised before any row is added, so an exception from a duplicate Add
            // leaves the table holding only the rows added before it.
            msIsInit = true;
            {
                // Each brace block scopes one row, so v_bt can be redeclared in every block.
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                // Slot 1 has empty ResName and LocationAdjust, but the row still exists. Tem
                // therefore returns it rather than null, and callers receive an empty path to
                // handle.
                v_bt.key = "1001:1";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:2";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyelash_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:3";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyes_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:4";
                v_bt.ResName = "Entities/DressUp/Texture/CH_EyeShadow_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:5";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:6";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:7";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Mark_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:8";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1001:9";
                v_bt.ResName = "Entities/DressUp/Prefab/CH_Wing_04";
                v_bt.LocationAdjust = "_04";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                // Rows for 1002, 1003 and 1004 repeat the 1001 values slot for slot; each prefix
                // has its own nine blocks, so changing a default for every prefix means editing
                // four rows.
                v_bt.key = "1002:1";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:2";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyelash_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:3";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyes_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:4";
                v_bt.ResName = "Entities/DressUp/Texture/CH_EyeShadow_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:5";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:6";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:7";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Mark_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:8";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1002:9";
                v_bt.ResName = "Entities/DressUp/Prefab/CH_Wing_04";
                v_bt.LocationAdjust = "_04";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:1";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:2";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyelash_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:3";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyes_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:4";
                v_bt.ResName = "Entities/DressUp/Texture/CH_EyeShadow_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:5";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:6";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:7";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Mark_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:8";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1003:9";
                v_bt.ResName = "Entities/DressUp/Prefab/CH_Wing_04";
                v_bt.LocationAdjust = "_04";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:1";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:2";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyelash_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:3";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Eyes_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:4";
                v_bt.ResName = "Entities/DressUp/Texture/CH_EyeShadow_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:5";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:6";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:7";
                v_bt.ResName = "Entities/DressUp/Texture/CH_Mark_01_d";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:8";
                v_bt.ResName = "";
                v_bt.LocationAdjust = "";
                msData.Add(v_bt.key, v_bt);
            }
            {
                DefaultDressupTemplate v_bt = new DefaultDressupTemplate();
                v_bt.key = "1004:9";
                v_bt.ResName = "Entities/DressUp/Prefab/CH_Wing_04";
                v_bt.LocationAdjust = "_04";
                msData.Add(v_bt.key, v_bt);
            }
        }
        return msData;
    }
    /// <summary>
    /// Tem(1001, 9) builds "1001:9" and returns the slot 9 row, and Tem("1001:9") reaches the same
    /// row because a single argument is used as is. Tem(1001) builds "1001", which no key equals,
    /// so it returns null; use Lis to get a whole prefix. A call with no arguments throws
    /// IndexOutOfRangeException at keys[0].
    /// </summary>
    public static DefaultDressupTemplate Tem(params object[] keys)
    {
        Dic();
        System.Text.StringBuilder v_sb = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                v_sb.Append(":").Append(keys[i].ToString());
            }
        }
        DefaultDressupTemplate v_r;
        if (msData.TryGetValue(v_sb.ToString(), out v_r))
        {
            return v_r;
        }
        return null;
    }
}
