/*
 * Holds a fixed table of level rows for four groups. Keys have the form "group:level", with groups
 * 1001 to 1004 and levels 1 to 13, and each row gives an experience range and reward values. Dic
 * fills the static dictionary on its first call, and later calls return it unchanged. Tem joins
 * its arguments with colons for an exact lookup of one row. Lis matches whole leading key
 * segments, so Lis(group) returns all thirteen levels of that group.
 */
using UnityEngine;
using System.Collections.Generic;

public class PonyLevelTemplate
{
    /// <summary>
    /// The key has two colon-joined parts, group then level. Tem(1002, 4) and Tem("1002:4") both
    /// resolve to the same text and return the same row.
    /// </summary>
    public string key;
    /// <summary>
    /// In every row at most one of BuildRewards, DressRewards and CoinRewards is non-zero. Level 1
    /// has all three at zero.
    /// </summary>
    public int BuildRewards;
    public int DressRewards;
    public int CoinRewards;
    /// <summary>
    /// The ranges chain together: each level's MinExp equals the previous level's MaxExp. A
    /// boundary value such as 30 is therefore both the top of level 2 and the bottom of level 3.
    /// </summary>
    public int MinExp;
    public int MaxExp;

    /// <summary>
    /// There is one table for all callers. Rows handed out by Tem and Lis are the stored objects,
    /// so a field written by one caller is seen by every later lookup.
    /// </summary>
    protected static Dictionary<string, PonyLevelTemplate> msData = new Dictionary<string, PonyLevelTemplate>();
    /// <summary>
    /// This flag is set before the rows are added, so later calls skip the build and return the
    /// table as it stands.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Lis(1001) builds the prefix "1001:" and returns the thirteen rows of that group. Lis() with
    /// no parts returns all fifty-two rows.
    /// </summary>
    public static List<PonyLevelTemplate> Lis(params object[] keys)
    {
        Dic(); string tStringKeys = string.Empty;
        // Each part is followed by a colon, so Lis(1001, 1) builds "1001:1:".
        foreach (object t in keys) { tStringKeys += t.ToString() + ":"; }
        List<PonyLevelTemplate> tTem = new List<PonyLevelTemplate>();
        foreach (KeyValuePair<string, PonyLevelTemplate> k in msData)
        {
            // The stored key also gets a trailing colon, so "1001:1:" matches "1001:1:" but not
            // "1001:10:" through "1001:13:". Without the colons, the prefix "1001:1" would also
            // pick up levels 10 to 13.
            if ((k.Key.ToString() + ":").StartsWith(tStringKeys))
            {
                tTem.Add(k.Value);
            }
        }
        // Dictionary does not promise an enumeration order, so the returned list is not guaranteed
        // to be sorted by level.
        return tTem;
    }
    /// <summary>
    /// Builds the rows once and returns the live dictionary. Adding to or removing from it changes
    /// what Lis and Tem find.
    /// </summary>
    public static Dictionary<string, PonyLevelTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            // Level 1 of each group starts at 0 experience and carries no reward.
            PonyLevelTemplate tData = new PonyLevelTemplate();
            tData.key = "1001:1";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 0;
            tData.MaxExp = 8;
            // Dictionary.Add throws ArgumentException on a repeated key, so each new row needs its
            // own group and level pair.
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:2";
            // Every group follows the same reward pattern by level: build values at levels 2 and
            // 6, coins at levels 3, 5 and 7, and dress values at level 4 and at levels 8 through
            // 13.
            tData.BuildRewards = 1013;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 8;
            // For example, 25 lies between level 2's MinExp of 8 and MaxExp of 30, and no other
            // range in the group contains it.
            tData.MaxExp = 30;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:3";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            // Coin amounts rise from 80 to 150 to 220 at levels 3, 5 and 7, and are the same in
            // all four groups.
            tData.CoinRewards = 80;
            tData.MinExp = 30;
            // Range widths: level 1 spans 8 and level 2 spans 22. From level 3 each span grows by
            // 10, from 30 at level 3 to 120 at level 12 (660 to 780).
            tData.MaxExp = 60;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:4";
            tData.BuildRewards = 0;
            tData.DressRewards = 1032;
            tData.CoinRewards = 0;
            tData.MinExp = 60;
            tData.MaxExp = 100;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:5";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 150;
            tData.MinExp = 100;
            tData.MaxExp = 150;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:6";
            tData.BuildRewards = 1023;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 150;
            tData.MaxExp = 210;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:7";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 220;
            tData.MinExp = 210;
            tData.MaxExp = 280;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:8";
            tData.BuildRewards = 0;
            tData.DressRewards = 1048;
            tData.CoinRewards = 0;
            tData.MinExp = 280;
            tData.MaxExp = 360;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:9";
            tData.BuildRewards = 0;
            tData.DressRewards = 1099;
            tData.CoinRewards = 0;
            tData.MinExp = 360;
            tData.MaxExp = 450;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:10";
            tData.BuildRewards = 0;
            tData.DressRewards = 1019;
            tData.CoinRewards = 0;
            tData.MinExp = 450;
            tData.MaxExp = 550;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:11";
            tData.BuildRewards = 0;
            tData.DressRewards = 1060;
            tData.CoinRewards = 0;
            tData.MinExp = 550;
            tData.MaxExp = 660;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:12";
            tData.BuildRewards = 0;
            tData.DressRewards = 1129;
            tData.CoinRewards = 0;
            tData.MinExp = 660;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1001:13";
            tData.BuildRewards = 0;
            tData.DressRewards = 1006;
            tData.CoinRewards = 0;
            tData.MinExp = 780;
            // The last level has MinExp equal to MaxExp, 780 in each group, so its range has zero
            // width.
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            // Group 1002 repeats the experience ranges and coin amounts of group 1001. Only
            // BuildRewards and DressRewards differ; its build values are 1018 and 1024.
            tData.key = "1002:1";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 0;
            tData.MaxExp = 8;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:2";
            tData.BuildRewards = 1018;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 8;
            tData.MaxExp = 30;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:3";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 80;
            tData.MinExp = 30;
            tData.MaxExp = 60;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:4";
            tData.BuildRewards = 0;
            tData.DressRewards = 1041;
            tData.CoinRewards = 0;
            tData.MinExp = 60;
            tData.MaxExp = 100;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:5";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 150;
            tData.MinExp = 100;
            tData.MaxExp = 150;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:6";
            tData.BuildRewards = 1024;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 150;
            tData.MaxExp = 210;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:7";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 220;
            tData.MinExp = 210;
            tData.MaxExp = 280;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:8";
            tData.BuildRewards = 0;
            tData.DressRewards = 1054;
            tData.CoinRewards = 0;
            tData.MinExp = 280;
            tData.MaxExp = 360;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:9";
            tData.BuildRewards = 0;
            tData.DressRewards = 1100;
            tData.CoinRewards = 0;
            tData.MinExp = 360;
            tData.MaxExp = 450;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:10";
            tData.BuildRewards = 0;
            tData.DressRewards = 1020;
            tData.CoinRewards = 0;
            tData.MinExp = 450;
            tData.MaxExp = 550;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:11";
            tData.BuildRewards = 0;
            tData.DressRewards = 1062;
            tData.CoinRewards = 0;
            tData.MinExp = 550;
            tData.MaxExp = 660;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:12";
            tData.BuildRewards = 0;
            tData.DressRewards = 1130;
            tData.CoinRewards = 0;
            tData.MinExp = 660;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1002:13";
            tData.BuildRewards = 0;
            tData.DressRewards = 1012;
            tData.CoinRewards = 0;
            tData.MinExp = 780;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            // Group 1003 follows the same pattern, with build values 1019 and 1025.
            tData.key = "1003:1";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 0;
            tData.MaxExp = 8;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:2";
            tData.BuildRewards = 1019;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 8;
            tData.MaxExp = 30;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:3";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 80;
            tData.MinExp = 30;
            tData.MaxExp = 60;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:4";
            tData.BuildRewards = 0;
            tData.DressRewards = 1039;
            tData.CoinRewards = 0;
            tData.MinExp = 60;
            tData.MaxExp = 100;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:5";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 150;
            tData.MinExp = 100;
            tData.MaxExp = 150;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:6";
            tData.BuildRewards = 1025;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 150;
            tData.MaxExp = 210;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:7";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 220;
            tData.MinExp = 210;
            tData.MaxExp = 280;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:8";
            tData.BuildRewards = 0;
            tData.DressRewards = 1050;
            tData.CoinRewards = 0;
            tData.MinExp = 280;
            tData.MaxExp = 360;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:9";
            tData.BuildRewards = 0;
            tData.DressRewards = 1101;
            tData.CoinRewards = 0;
            tData.MinExp = 360;
            tData.MaxExp = 450;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:10";
            tData.BuildRewards = 0;
            tData.DressRewards = 1017;
            tData.CoinRewards = 0;
            tData.MinExp = 450;
            tData.MaxExp = 550;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:11";
            tData.BuildRewards = 0;
            tData.DressRewards = 1067;
            tData.CoinRewards = 0;
            tData.MinExp = 550;
            tData.MaxExp = 660;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:12";
            tData.BuildRewards = 0;
            tData.DressRewards = 1131;
            tData.CoinRewards = 0;
            tData.MinExp = 660;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1003:13";
            tData.BuildRewards = 0;
            tData.DressRewards = 1008;
            tData.CoinRewards = 0;
            tData.MinExp = 780;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            // Group 1004 keeps the same pattern, with build values 1020 and 1026.
            tData.key = "1004:1";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 0;
            tData.MaxExp = 8;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:2";
            tData.BuildRewards = 1020;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 8;
            tData.MaxExp = 30;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:3";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 80;
            tData.MinExp = 30;
            tData.MaxExp = 60;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:4";
            tData.BuildRewards = 0;
            tData.DressRewards = 1042;
            tData.CoinRewards = 0;
            tData.MinExp = 60;
            tData.MaxExp = 100;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:5";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 150;
            tData.MinExp = 100;
            tData.MaxExp = 150;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:6";
            tData.BuildRewards = 1026;
            tData.DressRewards = 0;
            tData.CoinRewards = 0;
            tData.MinExp = 150;
            tData.MaxExp = 210;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:7";
            tData.BuildRewards = 0;
            tData.DressRewards = 0;
            tData.CoinRewards = 220;
            tData.MinExp = 210;
            tData.MaxExp = 280;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:8";
            tData.BuildRewards = 0;
            tData.DressRewards = 1046;
            tData.CoinRewards = 0;
            tData.MinExp = 280;
            tData.MaxExp = 360;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:9";
            tData.BuildRewards = 0;
            tData.DressRewards = 1102;
            tData.CoinRewards = 0;
            tData.MinExp = 360;
            tData.MaxExp = 450;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:10";
            tData.BuildRewards = 0;
            tData.DressRewards = 1013;
            tData.CoinRewards = 0;
            tData.MinExp = 450;
            tData.MaxExp = 550;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:11";
            tData.BuildRewards = 0;
            tData.DressRewards = 1072;
            tData.CoinRewards = 0;
            tData.MinExp = 550;
            tData.MaxExp = 660;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:12";
            tData.BuildRewards = 0;
            tData.DressRewards = 1132;
            tData.CoinRewards = 0;
            tData.MinExp = 660;
            tData.MaxExp = 780;
            msData.Add(tData.key, tData);
            tData = new PonyLevelTemplate();
            tData.key = "1004:13";
            tData.BuildRewards = 0;
            tData.DressRewards = 1004;
            tData.CoinRewards = 0;
            tData.MinExp = 780;
            tData.MaxExp = 780;
            // Thirteen levels for each of four groups gives fifty-two rows in total.
            msData.Add(tData.key, tData);

        }
        return msData;
    }
    /// <summary>
    /// Joins the parts with colons for an exact lookup. Any key not in the table returns null, for
    /// example Tem(1001, 14) or Tem(1005, 1).
    /// </summary>
    public static PonyLevelTemplate Tem(params object[] keys)
    {
        Dic();
        // Calling Tem with no arguments throws IndexOutOfRangeException at keys[0]. A null part
        // throws NullReferenceException on ToString.
        System.Text.StringBuilder tBuilder = new System.Text.StringBuilder(keys[0].ToString());
        // Tem(1001) with a single part looks up "1001". Every key here has two parts, so it
        // returns null; Lis(1001) is the call that collects a whole group.
        if (keys.Length > 1) { for (int i = 1; i < keys.Length; i++) { tBuilder.Append(":").Append(keys[i].ToString()); } }
        PonyLevelTemplate tTemplate;
        if (msData.TryGetValue(tBuilder.ToString(), out tTemplate)) { return tTemplate; }else { return null; }
    }
}
