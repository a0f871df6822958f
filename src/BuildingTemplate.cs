/*
 * Holds a fixed table of 27 building rows keyed "1001" to "1027", built in code the first time any
 * static lookup runs. Dic fills the shared static msData once, guarded by msIsInit, and returns
 * it. Lis and Tem each call Dic before reading, so callers need no separate setup step. Tem joins
 * its arguments with ":" and does one exact lookup, returning null on a miss. Lis scans every row
 * and keeps those whose key starts with the colon-joined arguments, on whole segments.
 * DefaultDressupTemplate and DressColorTemplate repeat this pattern, each with its own msData and
 * msIsInit.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One instance is one row, and instances are created only inside Dic. Lis and Tem return the
/// stored instances themselves, so a caller that writes to a public field changes that row for
/// every later lookup.
/// </summary>
public class BuildingTemplate
{
    /// <summary>
    /// Dictionary key and the text that Lis and Tem match against. It must be unique across all
    /// rows, because msData.Add throws ArgumentException on a duplicate and Dic would stop part
    /// way.
    /// </summary>
    public string key;
    /// <summary>
    /// Rows use values 1 to 4 and are listed grouped by them. Every Type 1 and 2 row has CanCopy
    /// true, and every Type 3 and 4 row has it false.
    /// </summary>
    public int Type;
    /// <summary>
    /// X and Z are whole-number extents ranging from 1×1 up to 5×5. 1015 and 1021 are the only rows
    /// where they differ, both being 2×1.
    /// </summary>
    public int X;
    public int Z;
    /// <summary>
    /// Y is the only float dimension; its non-zero values in the table are 0.3, 0.8, 1.5, 1.7, 2
    /// and 3.
    /// </summary>
    public float Y;
    /// <summary>
    /// Either empty or semicolon-terminated "a,b;" pairs, e.g. "0,1;2,1;" on 1017 and 1018 and
    /// "0,1;1,1;2,1;" on 1019 and 1020. Every row with pairs is 3×3, and each number in its pairs
    /// lies within 0..2. Nothing in this class parses the string.
    /// </summary>
    public string TilesPos;
    public bool CanRotate;
    /// <summary>
    /// True only on 1017, 1018 and 1019, and each of these also has CanRotate true.
    /// </summary>
    public bool IsTwoDirection;
    public bool CanCopy;
    public bool NeedHide;
    /// <summary>
    /// IsNeedNavObstruct and NeedTouchEffect are false together on 1001 to 1006 and true together
    /// on every other row.
    /// </summary>
    public bool IsNeedNavObstruct;
    /// <summary>
    /// GemRecycle is lower than GemPrice on every row, at about a third of it: 6→2, 10→3, 20→7,
    /// 30→10, 40→15, 60→20.
    /// </summary>
    public int GemPrice;
    public int GemRecycle;
    public bool NeedTouchEffect;
    /// <summary>
    /// False on every row, just as NeedHide is true on every row.
    /// </summary>
    public bool IsLocked;
    /// <summary>
    /// Empty, or a "key:number" string whose first part names another row in this table, e.g. 1013
    /// carries "1001:2" and 1023 carries "1001:6". Nothing in this class reads or checks it.
    /// </summary>
    public string Condition;
    /// <summary>
    /// Icon and PrefabPathName end in the same two-digit suffix on each row, such as Icon_20 with
    /// Build_20 for 1001. That suffix does not follow key order.
    /// </summary>
    public string Icon;
    public string PrefabPathName;
    /// <summary>
    /// Shared by every caller of this class. It is empty until the first Dic call and holds the 27
    /// rows afterwards.
    /// </summary>
    protected static Dictionary<string, BuildingTemplate> msData = new Dictionary<string, BuildingTemplate>();
    /// <summary>
    /// Once true, Dic skips its fill block; nothing in this class resets it, so the rows are built
    /// at most once.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Returns every row whose key equals, or begins with, the colon-joined arguments. Lis("1001")
    /// builds "1001:" and matches key "1001" through the ":" appended to stored keys, while
    /// Lis("10") builds "10:" and matches nothing. With no arguments the prefix is empty and all 27
    /// rows come back. A null argument throws NullReferenceException on ToString.
    /// </summary>
    public static List<BuildingTemplate> Lis(params object[] keys)
    {
        Dic();
        string qkey = string.Empty;
        foreach (var singleKey in keys)
        {
            // Every argument, the last included, is followed by ":", so the prefix ends on a
            // segment boundary and cannot match half a key.
            qkey += singleKey.ToString() + ":";
        }

        List<BuildingTemplate> v_lis = new List<BuildingTemplate>();
        // Full scan of msData on each call. Result order is Dictionary enumeration order, which is
        // not guaranteed to be insertion order, so 1027 need not land between 1008 and 1009.
        foreach (KeyValuePair<string, BuildingTemplate> pair in msData)
        {
            string singleKey1 = pair.Key.ToString() + ":";
            // StartsWith(string) compares with the current culture's rules; the keys here hold
            // only digits and colons.
            if (singleKey1.StartsWith(qkey))
            {
                v_lis.Add(pair.Value);
            }
        }
        return v_lis;
    }
    /// <summary>
    /// Builds the table on the first call and returns the live static dictionary on every call.
    /// Rows a caller adds or removes through the returned reference are therefore seen by later Lis
    /// and Tem calls.
    /// </summary>
    public static Dictionary<string, BuildingTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is raised before the rows are added. If an Add below throws, the flag stays
            // set, and later calls return only the rows added before the exception.
            msIsInit = true;
            {
                // Each brace block builds one row in its own scope, which lets every block reuse
                // the local name v_bt.
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1001";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_20";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_20";
                // Add, not the indexer, so a repeated key throws ArgumentException instead of
                // silently replacing the earlier row.
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1002";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_21";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_21";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1003";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_22";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_22";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1004";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_23";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_23";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1005";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_24";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_24";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1006";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = false;
                v_bt.GemPrice = 6;
                v_bt.GemRecycle = 2;
                v_bt.NeedTouchEffect = false;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_25";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_25";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1007";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_02";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_02";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1008";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_03";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_03";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                // Listed between 1008 and 1009 rather than in numeric order. Lookups go by key
                // string, so the position changes only the insertion sequence.
                v_bt.key = "1027";
                v_bt.Type = 1;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_27";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_27";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1009";
                // First Type 2 row; 1009 to 1013 form this group, all 1×1 with CanCopy true.
                v_bt.Type = 2;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_18";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_18";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1010";
                v_bt.Type = 2;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_19";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_19";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1011";
                v_bt.Type = 2;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 10;
                v_bt.GemRecycle = 3;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_07";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_07";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1012";
                v_bt.Type = 2;
                v_bt.X = 1;
                v_bt.Z = 1;
                // An integer literal converts to float implicitly, as with Y = 0 above. Fractional
                // values need the F suffix, because a double literal does not convert implicitly
                // to float and would not compile.
                v_bt.Y = 0.8F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 20;
                v_bt.GemRecycle = 7;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_01";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_01";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1013";
                v_bt.Type = 2;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0.8F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = true;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 20;
                v_bt.GemRecycle = 7;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                // First non-empty Condition; its first segment, 1001, is an existing key in this
                // table.
                v_bt.Condition = "1001:2";
                v_bt.Icon = "BuildUnit_Icon_26";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_26";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1014";
                v_bt.Type = 3;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 1.5F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 20;
                v_bt.GemRecycle = 7;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_10";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_10";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1015";
                v_bt.Type = 3;
                v_bt.X = 2;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_11";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_11";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1016";
                v_bt.Type = 3;
                v_bt.X = 1;
                v_bt.Z = 1;
                v_bt.Y = 0.8F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_13";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_13";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1017";
                v_bt.Type = 3;
                v_bt.X = 3;
                v_bt.Z = 3;
                v_bt.Y = 1.5F;
                // Two pairs on a 3×3 row; 1019 and 1020 below add the middle pair 1,1.
                v_bt.TilesPos = "0,1;2,1;";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = true;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_04";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_04";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1018";
                v_bt.Type = 3;
                v_bt.X = 3;
                v_bt.Z = 3;
                v_bt.Y = 0;
                v_bt.TilesPos = "0,1;2,1;";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = true;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1002:2";
                v_bt.Icon = "BuildUnit_Icon_05";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_05";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1019";
                v_bt.Type = 3;
                v_bt.X = 3;
                v_bt.Z = 3;
                v_bt.Y = 0;
                v_bt.TilesPos = "0,1;1,1;2,1;";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = true;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 40;
                v_bt.GemRecycle = 15;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1003:2";
                v_bt.Icon = "BuildUnit_Icon_09";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_09";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1020";
                v_bt.Type = 3;
                v_bt.X = 3;
                v_bt.Z = 3;
                v_bt.Y = 0;
                v_bt.TilesPos = "0,1;1,1;2,1;";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 40;
                v_bt.GemRecycle = 15;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1004:2";
                v_bt.Icon = "BuildUnit_Icon_14";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_14";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1021";
                v_bt.Type = 4;
                v_bt.X = 2;
                v_bt.Z = 1;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_12";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_12";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1022";
                v_bt.Type = 4;
                v_bt.X = 2;
                v_bt.Z = 2;
                v_bt.Y = 2F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = true;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 30;
                v_bt.GemRecycle = 10;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "";
                v_bt.Icon = "BuildUnit_Icon_06";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_06";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1023";
                v_bt.Type = 4;
                // Largest extent in the table, 5×5, and one of the four 60-gem rows, 1023 to 1026,
                // that all carry a Condition.
                v_bt.X = 5;
                v_bt.Z = 5;
                v_bt.Y = 0;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 60;
                v_bt.GemRecycle = 20;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1001:6";
                v_bt.Icon = "BuildUnit_Icon_17";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_17";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1024";
                v_bt.Type = 4;
                v_bt.X = 4;
                v_bt.Z = 4;
                v_bt.Y = 0.3F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 60;
                v_bt.GemRecycle = 20;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1002:6";
                v_bt.Icon = "BuildUnit_Icon_16";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_16";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1025";
                v_bt.Type = 4;
                v_bt.X = 3;
                v_bt.Z = 3;
                v_bt.Y = 3F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 60;
                v_bt.GemRecycle = 20;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1003:6";
                v_bt.Icon = "BuildUnit_Icon_15";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_15";
                msData.Add(v_bt.key, v_bt);
            }
            {
                BuildingTemplate v_bt = new BuildingTemplate();
                v_bt.key = "1026";
                v_bt.Type = 4;
                v_bt.X = 4;
                v_bt.Z = 4;
                v_bt.Y = 1.7F;
                v_bt.TilesPos = "";
                v_bt.CanRotate = false;
                v_bt.IsTwoDirection = false;
                v_bt.CanCopy = false;
                v_bt.NeedHide = true;
                v_bt.IsNeedNavObstruct = true;
                v_bt.GemPrice = 60;
                v_bt.GemRecycle = 20;
                v_bt.NeedTouchEffect = true;
                v_bt.IsLocked = false;
                v_bt.Condition = "1004:6";
                v_bt.Icon = "BuildUnit_Icon_08";
                v_bt.PrefabPathName = "Entities/Build/Prefab/Build_08";
                msData.Add(v_bt.key, v_bt);
            }
        }
        // Returned even when the fill block was skipped, so every call hands back the same
        // dictionary instance.
        return msData;
    }
    /// <summary>
    /// Exact lookup by the arguments joined with ":". Tem(1013) looks up "1013" and returns that
    /// row. Tem("10", "13") looks up "10:13", which is absent, so it returns null. keys[0] is read
    /// unconditionally, so a call with no arguments throws IndexOutOfRangeException.
    /// </summary>
    public static BuildingTemplate Tem(params object[] keys)
    {
        Dic();
        System.Text.StringBuilder v_sb = new System.Text.StringBuilder(keys[0].ToString());
        // With one argument the loop is skipped and the bare text is used as the key, which is the
        // single-segment form every key in this table takes.
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                v_sb.Append(":").Append(keys[i].ToString());
            }
        }
        BuildingTemplate v_r;
        // TryGetValue avoids the KeyNotFoundException the indexer would throw. A miss returns
        // null, so callers must check the result before using its fields.
        if (msData.TryGetValue(v_sb.ToString(), out v_r))
        {
            return v_r;
        }
        return null;
    }
}
