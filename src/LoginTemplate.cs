/*
 * Holds a fixed table of seven login reward rows, each with a key, a description and a gem count.
 * Dic builds them into a static dictionary shared by the whole process on its first call, choosing
 * Chinese or English descriptions from the language setting. Lis and Tem both call Dic first, so
 * either can be the first call. Tem looks up one row by an exact key, and Lis collects the rows
 * whose colon-joined key begins with the given parts.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginTemplate
{
    public string key;
    public string Description;
    public int Gem;

    /// <summary>
    /// There is one table for every caller. Tem and Lis return the stored objects themselves, so a
    /// field changed on a returned row changes it for everyone.
    /// </summary>
    protected static Dictionary<string, LoginTemplate> msData = new Dictionary<string, LoginTemplate>();
    /// <summary>
    /// This is set before any row is added, so a second Dic call never adds the rows again. The
    /// table also keeps the language read on the first call, even if the setting changes later.
    /// </summary>
    protected static bool msIsInit = false;
    public static List<LoginTemplate> Lis(params object[] keys)
    {
        Dic(); string tStringKeys = string.Empty;
        // Each part gets a trailing colon. With no parts the prefix stays empty and every row
        // matches, so Lis() returns all seven rows.
        foreach (object t in keys) { tStringKeys += t.ToString() + ":"; }
        List<LoginTemplate> tTem = new List<LoginTemplate>();
        foreach (KeyValuePair<string, LoginTemplate> k in msData)
        {
            // The stored key also gets a trailing colon, so matching works on whole segments:
            // Lis(1) builds "1:" and matches only the row keyed "1".
            if ((k.Key.ToString() + ":").StartsWith(tStringKeys))
            {
                tTem.Add(k.Value);
            }
        }
        return tTem;
    }
    public static Dictionary<string, LoginTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            LoginTemplate tData;
            // Only the exact lowercase text "chinese" selects the first branch. Any other language
            // value falls through to the English rows.
            string tpLang = TORVILOR.IScriptableObjectReader<TORVILOR.SettingReader, TORVILOR.SettingAsset>.ScriptableObject.Language.ToString().ToLower();
            if (tpLang == "chinese")
            {
                // Both branches use keys "1" to "7" with the same Gem values (20, 30, 40, 50, 60,
                // 70 and 100). Only Description differs.
                tData = new LoginTemplate();
                tData.key = "1";
                tData.Description = "第一天";
                tData.Gem = 20;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "2";
                tData.Description = "第二天";
                tData.Gem = 30;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "3";
                tData.Description = "第三天";
                tData.Gem = 40;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "4";
                tData.Description = "第四天";
                tData.Gem = 50;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "5";
                tData.Description = "第五天";
                tData.Gem = 60;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "6";
                tData.Description = "第六天";
                tData.Gem = 70;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "7";
                tData.Description = "第七天";
                tData.Gem = 100;
                msData.Add(tData.key, tData);



            }
            else
            {
                tData = new LoginTemplate();
                tData.key = "1";
                tData.Description = "Day1";
                tData.Gem = 20;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "2";
                tData.Description = "Day2";
                tData.Gem = 30;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "3";
                tData.Description = "Day3";
                tData.Gem = 40;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "4";
                tData.Description = "Day4";
                tData.Gem = 50;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "5";
                tData.Description = "Day5";
                tData.Gem = 60;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "6";
                tData.Description = "Day6";
                tData.Gem = 70;
                msData.Add(tData.key, tData);


                tData = new LoginTemplate();
                tData.key = "7";
                tData.Description = "Day7";
                tData.Gem = 100;
                msData.Add(tData.key, tData);



            }
        }
        return msData;
    }
    public static LoginTemplate Tem(params object[] keys)
    {
        Dic();
        // Calling Tem with no arguments throws IndexOutOfRangeException at keys[0]. A null part
        // throws on ToString.
        System.Text.StringBuilder tBuilder = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1) { for (int i = 1; i < keys.Length; i++) { tBuilder.Append(":").Append(keys[i].ToString()); } }
        LoginTemplate tTemplate;
        // Tem(3) looks up "3" and returns the row with Gem 40. An unknown key returns null instead
        // of throwing.
        if (msData.TryGetValue(tBuilder.ToString(), out tTemplate)) { return tTemplate; }else { return null; }
    }
}
