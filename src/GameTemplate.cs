/*
 * Holds a fixed table of game entries keyed by strings such as "P002", each with enabled and
 * disabled icons, a lock flag, a countdown, an optional story scene and a preceding entry. Dic
 * fills the shared static dictionary on its first call and returns it. Lis and Tem call Dic first,
 * so neither needs setup beforehand. Tem finds one entry by its colon-joined keys, and Lis returns
 * every entry whose key begins with those keys.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class GameTemplate {
    public string key;
    public string EnableIcon;
    public bool IsLocked;
    /// <summary>
    /// Countdown in seconds, taken from the source rows: "20s" becomes 20, "90min" becomes 5400,
    /// and "10H" becomes 36000.
    /// </summary>
    public int CountDown;
    public string StoryScene;
	/// <summary>
	/// Key of the entry listed before this one, or empty when there is none.
	/// </summary>
	public string PreGame;
    public string DisableIcon;

    protected static Dictionary<string, GameTemplate> msData = new Dictionary<string, GameTemplate>();
    protected static bool msIsInit = false;
    public static List<GameTemplate> Lis(params object[] keys)
    {
        Dic();
		string tKey = string.Empty ;
		foreach (var obj in keys)
        {
            tKey += obj.ToString() + ":";
        }
        List<GameTemplate> result = new List<GameTemplate>();
        foreach (var item in msData)
        {
            // Adding ":" to both sides makes matches stop at segment boundaries: Lis("P00") builds
            // "P00:", which "P002:" does not start with. Calling Lis with no keys gives an empty
            // prefix, so every entry is returned.
            if ((item.Key.ToString() + ":").StartsWith(tKey))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }
    public static Dictionary<string, GameTemplate> Dic()
    {
        if (!msIsInit)
        {
			// The flag is set on the first call, so later calls return the filled dictionary and
			// never repeat Add, which would throw on the duplicate keys.
			msIsInit = true ;
			GameTemplate data;
			//P002,Icon_Game01,false,20s,
			data = new GameTemplate();
			data.key = "P002";
			data.EnableIcon = "Icon_Game01";
			data.IsLocked = false;
			data.CountDown = 20;
			data.StoryScene = string.Empty;
			data.PreGame = string.Empty;
			data.DisableIcon = "Icon_Game01_s";
			msData.Add(data.key, data);
			//P003,Icon_Game02,false,20s,,P002
			data = new GameTemplate();
			data.key = "P003";
			data.EnableIcon = "Icon_Game02";
			data.IsLocked = false;
			data.CountDown = 20;
			data.StoryScene = string.Empty;
			data.PreGame = "P002";
			data.DisableIcon = "Icon_Game02_s";
			msData.Add(data.key, data);
			//P004,Icon_Game03,false,20s,,P003
			data = new GameTemplate();
			data.key = "P004";
			data.EnableIcon = "Icon_Game03";
			data.IsLocked = false;
			data.CountDown = 20;
			data.StoryScene = string.Empty;
			data.PreGame = "P003";
			data.DisableIcon = "Icon_Game03_s";
			msData.Add(data.key, data);
			//P005,Icon_Game05,false,20s,,P004
			data = new GameTemplate();
			data.key = "P005";
			data.EnableIcon = "Icon_Game05";
			data.IsLocked = false;
			data.CountDown = 20;
			data.StoryScene = string.Empty;
			data.PreGame = "P004";
			data.DisableIcon = "Icon_Game05_s";
			msData.Add(data.key, data);
			//P006,Icon_Game06,true,10H,,P001
			data = new GameTemplate();
			data.key = "P006";
			data.EnableIcon = "Icon_Game06";
			data.IsLocked = true;
			data.CountDown = 36000;
			data.StoryScene = string.Empty;
			data.PreGame = "P001";
			data.DisableIcon = "Icon_Game06_s";
			msData.Add(data.key, data);
			//P007,Icon_Game07,true,5H,P007Story,P001
			data = new GameTemplate();
			data.key = "P007";
			data.EnableIcon = "Icon_Game07";
			data.IsLocked = true;
			data.CountDown = 18000;
			data.StoryScene = "P007Story";
			data.PreGame = "P001";
			data.DisableIcon = "Icon_Game07_s";
			msData.Add(data.key, data);
			//P008,Icon_Game08,true,90min,,P001
			data = new GameTemplate();
			data.key = "P008";
			data.EnableIcon = "Icon_Game08";
			data.IsLocked = true;
			data.CountDown = 5400;
			data.StoryScene = string.Empty;
			data.PreGame = "P001";
			data.DisableIcon = "Icon_Game08_s";
			msData.Add(data.key, data);
        }
        return msData;
    }
    public static GameTemplate Tem(params object[] keys)
    {
        Dic();
        // At least one key is required, because keys[0] is read without a check.
        StringBuilder k = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                k.Append(":").Append(keys[i].ToString());
            }
        }
        GameTemplate data;
        if (msData.TryGetValue(k.ToString(), out data))
        {
            return data;
        }
        // Returns null when no entry has the joined key, for example Tem("P001").
        return null;
    }
}
