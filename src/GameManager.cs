/*
 * Stores player progress in PlayerPrefs and in the UserData store: the selected pony, each pony's
 * dress choices, hue indexes, experience and level, the gem count, "new" flags, and game
 * completion. Levels come from PonyLevelTemplate rows for each pony, and every exp write also
 * recomputes and stores the level. A game counts as open when its GameTemplate has no PreGame or
 * that PreGame is marked complete. CompleteGame records the games a first completion unlocks in an
 * in-memory list, which EnterGame and the next CompleteGame clear. Each PlayerPrefs write is
 * followed by PlayerPrefs.Save.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager>
{
	public PBase Pbase;

    public int LastGemRewardsCount;

    public int LastExpRewardsCount;

    private const string s_datakey_select_pony_key = "[select_pony_key]";

    public bool HasEditorModeGuideDone()
    {
        return PlayerPrefs.GetInt("EditorModeGuideDone", 0) == 1;
    }

    public void EditorModeGuideDone()
    {
        PlayerPrefs.SetInt("EditorModeGuideDone", 1);
        PlayerPrefs.Save();
    }

    public int SelectPonyKey
    {
        set
        {
            SaveSelectPonyKey(value);
        }
        get
        {
            return GetSelectPonyKey();
        }
    }

    //读取小马选择
    protected int GetSelectPonyKey()
    {
        // Defaults to 1001 when nothing has been saved.
        return PlayerPrefs.GetInt(s_datakey_select_pony_key, 1001);
    }

    //储存小马选择
    protected void SaveSelectPonyKey(int selectPonyKey)
    {
        PlayerPrefs.SetInt(s_datakey_select_pony_key, selectPonyKey);
        PlayerPrefs.Save();
    }

    protected string ConnectDressKey(int ponyKey, Pony.LocationDressUp location)
    {
        return "[Pony" + ponyKey + "_Dress" + location.ToString() + "]";
    }

    protected string ConnectDressHueIndexKey(int ponyKey, int dressKey)
    {
        // For example, pony 1001 and dress 7 give "[Pony1001_Dress7_HUE_INDEX]".
        return "[Pony" + ponyKey + "_Dress" + dressKey + "_HUE_INDEX]";
    }

    protected string ConnectPonyExpKey(int ponyKey)
    {
        return "EXP_PONY_" + ponyKey;
    }

    protected string ConnectPonyLevelKey(int ponyKey)
    {
        return "LEVEL_PONY_" + ponyKey;
    }

    public int QueryDressHueIndex(int ponyKey, int dressKey)
    {
        return PlayerPrefs.GetInt(ConnectDressHueIndexKey(ponyKey, dressKey), 0);
    }

    public void SetDressHueIndex(int ponyKey, int dressKey, int hueIndex)
    {
        PlayerPrefs.SetInt(ConnectDressHueIndexKey(ponyKey, dressKey), hueIndex);
        PlayerPrefs.Save();
    }

    public int QueryDress(int ponyKey, Pony.LocationDressUp location)
    {
        // -1 means no dress has been saved for that slot.
        return PlayerPrefs.GetInt(ConnectDressKey(ponyKey, location), -1);
    }

    public void SetDress(int ponyKey, Pony.LocationDressUp location, int dressKey)
    {
        PlayerPrefs.SetInt(ConnectDressKey(ponyKey, location), dressKey);
        PlayerPrefs.Save();
    }

    public int AddPonyExp(int ponyKey, int addExp)
    {
        // There is no clamping, so a negative addExp lowers exp and the level is recomputed to
        // match.
        int exp = QueryPonyExp(ponyKey) + addExp;
        SetPonyExp(ponyKey, exp);
        return exp;
    }

    public void SetPonyExp(int ponyKey, int exp)
    {
        // The level is stored alongside exp, so QueryPonyLevel only reads it back, with 1 as its
        // default.
        PlayerPrefs.SetInt(ConnectPonyLevelKey(ponyKey), CalcLevelByExp(ponyKey, exp));
        PlayerPrefs.SetInt(ConnectPonyExpKey(ponyKey), exp);
        PlayerPrefs.Save();
    }

    public int QueryPonyExp(int ponyKey)
    {
        return PlayerPrefs.GetInt(ConnectPonyExpKey(ponyKey), 0);
    }

    public int QueryPonyLevel(int ponyKey)
    {
        return PlayerPrefs.GetInt(ConnectPonyLevelKey(ponyKey), 1);
    }

    /// <summary>
    /// Walks the templates in list order, reading the level from the part of each key after ':',
    /// and stops at the first whose [MinExp, MaxExp) contains exp. If none match, the last
    /// template's level is returned, and an empty list gives 1. For example, rows for levels 1 (0
    /// to 100) and 2 (100 to 300) with exp 150 give 2.
    /// </summary>
    public int CalcLevelByExp(int ponyKey, int exp)
    {
        List<PonyLevelTemplate> temList = PonyLevelTemplate.Lis(ponyKey.ToString());
        int index = 1;
        for (int i = 0; i < temList.Count; i++)
        {
            index = int.Parse(temList[i].key.Split(':')[1]);
            if (exp >= temList[i].MinExp && exp < temList[i].MaxExp)
            {
                break;
            }
        }
        return index;
    }

    public int QueryPonyMaxLevel(int ponyKey)
    {
        List<PonyLevelTemplate> temList = PonyLevelTemplate.Lis(ponyKey.ToString());
        // Takes the level of the last template, so the list has to end at the top level; an empty
        // list throws.
        return int.Parse(temList[temList.Count - 1].key.Split(':')[1]);
    }

    public bool IsPonyMaxLevel(int ponyKey)
    {
        return QueryPonyLevel(ponyKey) == QueryPonyMaxLevel(ponyKey);
    }
    
    //计算小马当前等级百分比
    public float CalcCurrentLevelSchedule(int ponyKey)
    {
        float sch;
        if (IsPonyMaxLevel(ponyKey))
        {
            sch = 1;
        }
        else
        {
            PonyLevelTemplate template = PonyLevelTemplate.Tem(ponyKey.ToString(), QueryPonyLevel(ponyKey).ToString());
            // The fraction of the current level's exp range reached, capped at 1; MinExp 100,
            // MaxExp 300 and exp 150 give 0.25.
            sch = (float)(QueryPonyExp(ponyKey) - template.MinExp) / (float)(template.MaxExp - template.MinExp);
            sch = Mathf.Min(sch, 1);
        }
        return sch;
    }

    /// <summary>
    /// 查询游戏是否打开
    /// </summary>
    /// <param name="pageName"></param>
    /// <returns></returns>
    public bool IsGameOpened(string pageName)
    {
        // Enum.Parse throws on a name that is not in PageNumber.
        return IsGameOpened((PageNumber)Enum.Parse(typeof(PageNumber), pageName));
    }

    public bool IsGameOpened(PageNumber page)
    {
        GameTemplate gt = GameTemplate.Tem(page.ToString());
        if (gt != null)
        {
            //没有前置游戏，就默认打开
            if (gt.PreGame == string.Empty)
            {
                return true;
            }
            // Open only when the prerequisite game's completion flag is set; the flag defaults to
            // false.
            return (bool)UserData.Instance.GetValue(gt.PreGame + s_datakey_game_completed, false);
        }
        return false;
    }

    private const string s_datakey_game_completed = "_game_completed";

    public bool IsGameCompleted(PageNumber page)
    {
        return (bool)UserData.Instance.GetValue(page.ToString() + s_datakey_game_completed, false);
    }

    /// <summary>
    /// 记录完成的游戏.
    /// </summary>
    /// <param name="page"></param>
    public void CompleteGame(PageNumber page)
    {
        // The list holds only the games unlocked by the latest completion.
        mLastOpenedGames.Clear();
        // Only a first completion reports unlocks; repeating a game clears the list and adds
        // nothing.
        if (!IsGameCompleted(page))
        {
            Dictionary<string, GameTemplate> gameList = GameTemplate.Dic();
            foreach (var game in gameList)
            {
                if (game.Value.PreGame == page.ToString())
                {
                    mLastOpenedGames.Add((PageNumber)Enum.Parse(typeof(PageNumber), game.Key));
                }
            }
        }
        UserData.Instance.SetValue(page.ToString() + s_datakey_game_completed, true);
    }

    /// <summary>
    /// 查询当前开放的最新游戏.
    /// </summary>
    /// <returns></returns>
    public string GetLastOpenedGame()
    {
        // Returns the last open game in the dictionary's enumeration order, or an empty string
        // when none is open.
        string lastGame = string.Empty;
        Dictionary<string, GameTemplate> gameList = GameTemplate.Dic();
        foreach (var game in gameList)
        {
            if (IsGameOpened(game.Key))
            {
                lastGame = game.Key;
            }
        }
        return lastGame;
    }

    protected List<PageNumber> mLastOpenedGames = new List<PageNumber>();

    /// <summary>
    /// 查询某游戏是否是上层游戏开放的新游戏
    /// </summary>
    /// <param name="pageName"></param>
    /// <returns></returns>
    public bool IsLastOpenedGame(string pageName)
    {
        return IsLastOpenedGame((PageNumber)Enum.Parse(typeof(PageNumber), pageName));
    }

    public bool IsLastOpenedGame(PageNumber page)
    {
        for (int i = 0; i < mLastOpenedGames.Count; i++)
        {
            if (mLastOpenedGames[i] == page)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 查询是否有新的游戏开放
    /// </summary>
    /// <returns></returns>
    public bool HasLastOpenedGame()
    {
        return mLastOpenedGames.Count > 0;
    }

    /// <summary>
    /// 进入开启的新游戏
    /// </summary>
    /// <param name="pageName"></param>
    public void EnterGame(string pageName)
    {
        if (!HasEnterGame())
        {
            // HasEnterGame checks only that the key is present, so the stored value does not
            // matter.
            PlayerPrefs.SetInt("[HasEnterMiniGameScene]", 1);
            PlayerPrefs.Save();
        }
        mLastOpenedGames.Clear();
        Pbase.GotoScene(pageName, "LoadingScene");
    }

    /// <summary>
    /// 是否进入过大厅
    /// </summary>
    /// <returns></returns>
    public bool HasEnterGame()
    {
        return PlayerPrefs.HasKey("[HasEnterMiniGameScene]");
    }

    #region 钻石操作

    public int QueryGemCount()
    {
        return PlayerPrefs.GetInt("[-GEM_COUNT-]", 0);
    }

    public void SetGemCount(int count)
    {
        PlayerPrefs.SetInt("[-GEM_COUNT-]", count);
        PlayerPrefs.Save();
    }
    public int AddGemCount(int count)
    {
        int temp = QueryGemCount() + count;
        PlayerPrefs.SetInt("[-GEM_COUNT-]", temp);
        PlayerPrefs.Save();
        return temp;
    }

    public int MinusGemCount(int count)
    {
        // Subtracts without checking the balance, so the stored count can go below zero.
        int temp = QueryGemCount() - count;
        PlayerPrefs.SetInt("[-GEM_COUNT-]", temp);
        PlayerPrefs.Save();
        return temp;
    }

    #endregion


    #region 服装

    public bool IsNewDress(string dressKey)
    {
        // Defaults to 1, so every dress counts as new until SetIsNewDress is called with false.
        return PlayerPrefs.GetInt("IsNewDress_" + dressKey, 1) != 0;
    }

    public void SetIsNewDress(string dressKey, bool isNew)
    {
        PlayerPrefs.SetInt("IsNewDress_" + dressKey, isNew ? 1 : 0);
        PlayerPrefs.Save();
    }

    #endregion

    #region

    public bool IsNewBuildUnit(string buildKey)
    {
        // Defaults to 1, so every build unit counts as new until it is cleared with false.
        return PlayerPrefs.GetInt("IsNewBuild_" + buildKey, 1) != 0;
    }

    public void SetIsNewBuildUnit(string buildKey, bool isNew)
    {
        PlayerPrefs.SetInt("IsNewBuild_" + buildKey, isNew ? 1 : 0);
        PlayerPrefs.Save();
    }

    #endregion
}
