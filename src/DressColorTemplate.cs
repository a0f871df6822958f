/*
 * Maps eight single-segment keys, "0" to "7", to integer HUE values in a static table built on
 * first use. Dic fills msData once under msIsInit and returns it. Tem does an exact lookup that
 * returns null on a miss, and Lis returns rows by key prefix.
 */
using System;
using System.Collections.Generic;

public class DressColorTemplate
{
    public string key;
    /// <summary>
    /// Key 0 holds -1, the only negative value; keys 1 to 7 hold values from 27 to 340.
    /// </summary>
    public int HUE;
    protected static Dictionary<string, DressColorTemplate> msData = new Dictionary<string, DressColorTemplate>();
    protected static bool msIsInit = false;
    /// <summary>
    /// Keys have one segment, so Lis(3) returns only row 3 ("3:" matches "3:"), and Lis() returns
    /// all eight.
    /// </summary>
    public static List<DressColorTemplate> Lis(params object[] keys)
    {
        Dic();
        string qkey = string.Empty;
        foreach (var singleKey in keys)
        {
            qkey += singleKey.ToString() + ":";
        }

        List<DressColorTemplate> v_lis = new List<DressColorTemplate>();
        foreach (KeyValuePair<string, DressColorTemplate> pair in msData)
        {
            string singleKey1 = pair.Key.ToString() + ":";
            if (singleKey1.StartsWith(qkey))
            {
                v_lis.Add(pair.Value);
            }
        }
        return v_lis;
    }
    public static Dictionary<string, DressColorTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                // Add throws on a repeated key, so each key here must stay unique.
                v_bt.key = "0";
                v_bt.HUE = -1;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "1";
                v_bt.HUE = 279;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "2";
                v_bt.HUE = 216;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "3";
                v_bt.HUE = 190;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "4";
                v_bt.HUE = 108;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "5";
                v_bt.HUE = 293;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "6";
                v_bt.HUE = 27;
                msData.Add(v_bt.key, v_bt);
            }
            {
                DressColorTemplate v_bt = new DressColorTemplate();
                v_bt.key = "7";
                v_bt.HUE = 340;
                msData.Add(v_bt.key, v_bt);
            }
        }
        return msData;
    }
    /// <summary>
    /// Tem(3) looks up "3" and returns the row with HUE 190. Tem(8) returns null, and Tem() throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static DressColorTemplate Tem(params object[] keys)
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
        DressColorTemplate v_r;
        if (msData.TryGetValue(v_sb.ToString(), out v_r))
        {
            return v_r;
        }
        return null;
    }
}
