/*
 * Holds a fixed, in-code table of dress-up item records and answers lookups over it. Each
 * DressupTemplate instance is one record, and the static half of the partial class keeps every
 * record in one shared dictionary keyed by the record's key string. Dic fills that dictionary on
 * its first call and hands back the same instance on every later call. Lis and Tem both call Dic
 * before anything else, so callers can use any of the three without a separate setup step. Tem
 * finds one record by joining its arguments with colons into an exact key. Lis returns every
 * record whose key begins with the joined arguments, matched as whole colon-separated segments.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 五官装配
/// </summary>
public partial class DressupTemplate {

    /// <summary>
    /// Unique lookup key for the record. Dic stores each record under this exact string. Tem
    /// compares it for exact equality, while Lis appends a colon and tests it as a prefix. Every
    /// key in the table is a four-digit string such as "1001" with no colon in it, so a single
    /// argument to Tem or Lis selects at most one record.
    /// </summary>
    public string key;
    /// <summary>
    /// 装配类型，1.衣服，2.睫毛，3.眼睛，4.眼影，5.足饰，6.头饰，7.面饰，8.鞋子，9.翅膀
    /// </summary>
    public int Type;
    /// <summary>
    /// 是否需要显示基础颜色盒子
    /// </summary>
    public bool IsNeedShowColorBox;
    /// <summary>
    /// 图标
    /// </summary>
    public string Icon;
    /// <summary>
    /// 是否需要尾巴
    /// </summary>
    public bool NeedShowTail;
    /// <summary>
    /// 装配时根据样式，模型的位置需要调整一下，位置后缀
    ///     为空则不调整
    /// </summary>
    public string LocationAdjust;
    /// <summary>
    /// 资源名
    /// </summary>
    public string ResName;
    /// <summary>
    /// 是否被上锁
    /// </summary>
    public bool IsLocked;
    /// <summary>
    /// 是否可以被免费获得的，如果是，服务器的数据里会有是否被拥有。
    /// </summary>
    public bool CanGetFree;
    /// <summary>
    /// 播放换装动画时挂载特效的点
    /// </summary>
    public string EffectPoint;
    /// <summary>
    /// 播放换装动画时对应的特效名称
    /// </summary>
    public string EffectName;
    /// <summary>
    /// 获得时候的等级条件 需求的等级条件描述。
    ///     如果没有配置, 就不显示描述信息。
    /// </summary>
    public string LevelCondition;

}


public partial class DressupTemplate {

    #region Property

    /// <summary>
    /// Shared by every caller for the lifetime of the static field. Dic fills it once and returns
    /// this same instance rather than a copy, so the returned dictionary is live: any Add, Remove
    /// or field change made through it is seen by later Lis, Tem and Dic calls. Keys use the
    /// default string comparer, which means matches must be exact and case-sensitive.
    /// </summary>
    protected static Dictionary<string, DressupTemplate> msData = new Dictionary<string, DressupTemplate>();
    /// <summary>
    /// Guards the one-time fill in Dic. It starts false and is set to true just before the records
    /// are added, and nothing in this class sets it back. Clearing it while msData still holds
    /// records would make the next Dic call throw ArgumentException on the first Add of an existing
    /// key.
    /// </summary>
    protected static bool msIsInit = false;

    #endregion Property

    /// <summary>
    /// 直接查询的数据
    /// </summary>
    public static List<DressupTemplate> Lis(params object[] keys) {
        // Dic runs first so the table exists even when Lis is the first query made. Lis then
        // returns every record whose key starts with the given arguments as whole segments. It
        // turns each argument into text, adds a colon after it, and adds the same colon to each
        // stored key before the prefix test, so segment boundaries line up. Example: Lis("1001")
        // builds "1001:" and keeps only the record keyed "1001".
        Dic();
        // With no arguments the infix stays empty. Every string starts with the empty string, so
        // Lis() returns every record in the table.
        string infix = string.Empty;
        // Each argument is converted with its own ToString, so the int 1001 and the string "1001"
        // give the same text. A null argument throws NullReferenceException here. No stored key
        // contains a colon, so two or more arguments, for example ("10", "01") building "10:01:",
        // can never prefix a key plus colon, and the result is empty.
        foreach (var item in keys) {
            // The colon after the last argument keeps partial numbers from matching. Example:
            // Lis("100") builds "100:", which is not a prefix of "1001:" or "1009:", so it returns
            // an empty list instead of every key that begins with the digits 100.
            infix += item.ToString() + ":";
        }
        // A new list is built on every call, so the caller may add to or remove from it without
        // touching msData. The records inside it are the shared instances, not copies.
        List<DressupTemplate> ret = new List<DressupTemplate>();
        // The whole dictionary is scanned on every call instead of using the hash lookup, so the
        // cost grows with the table's size. Results come out in the dictionary's enumeration order
        // and are not sorted. Records are not inserted in numeric key order, so callers that need
        // ascending keys must sort the list themselves.
        foreach (var item in msData) {
            // item.Key is already a string, so ToString returns it unchanged. The one-argument
            // StartsWith overload compares using the current culture. Example: with infix "1001:",
            // key "1001" becomes "1001:" and is kept, while key "1010" becomes "1010:" and is
            // skipped.
            if ((item.Key.ToString() + ":").StartsWith(infix)) {
                // The stored instance itself is added, so setting a field on a record taken from
                // the returned list changes it for every later Tem, Lis or Dic caller.
                ret.Add(item.Value);
            }
        }
        // When nothing matches, the result is an empty list rather than null, so callers can
        // iterate over it without a null check.
        return ret;
    }

    /// <summary>
    /// 直接获取数据
    /// </summary>
    public static Dictionary<string, DressupTemplate> Dic() {
        // On the first call this builds the table, and on every call it returns the same
        // dictionary. Lis and Tem both begin with Dic(), so whichever of the three runs first
        // triggers the fill, and later calls go straight to the return. The fill is a flat run of
        // blocks, one per record. Each block creates a new instance, sets its fields and adds it
        // under its key.
        if (!msIsInit) {
            // The flag is set before any record is added. A call to Dic that arrived while the
            // fill was still under way would therefore skip the fill and return the dictionary as
            // it stood.
            msIsInit = true;
            // One local variable is reused for every block. Reassigning it loses nothing, because
            // msData already holds a reference to each earlier record.
            DressupTemplate tmp = null;

            // Each block allocates a separate instance. Reusing one object across blocks would
            // leave every key pointing at the same record, holding the values of the last block.
            tmp = new DressupTemplate();//key有唯一性
            // Insertion order is not numeric: "1009", "1010" and "1011" are added before "1005"
            // and "1003". Code that enumerates msData or the list from Lis should not expect keys
            // in ascending order.
            tmp.key = "1001";
            // A category can only be found by testing this field on each record. Lis matches keys
            // only, so it cannot select a category by Type.
            tmp.Type = 1;
            // In this table the value is true for every record of types 1, 6, 5 and 8, and false
            // for every record of types 9, 2, 3, 4 and 7. It is set per category, not per item.
            tmp.IsNeedShowColorBox = true;
            // Icon names follow the pattern Icon_<Category>_<NN>. For clothing, the number matches
            // the one in ResName (Icon_Clothes_01 with CH_Clothes_01), but other categories break
            // this. Read Icon and ResName separately instead of deriving one from the other.
            tmp.Icon = "Icon_Clothes_01";
            // Among clothing records this varies by item: it is false for keys 1009, 1005, 1006,
            // 1012, 1008 and 1004. Every record of the other types in this table sets it to true.
            tmp.NeedShowTail = true;
            // No adjustment is marked by an empty string, not by null. Clothing and the
            // texture-based types 2, 3, 4 and 7 all use the empty string. Head, foot, shoe and
            // wing records carry a suffix instead.
            tmp.LocationAdjust = "";
            // Clothing resource names are bare, with no folder. The other categories store names
            // that begin with Entities/DressUp/. Any code that builds a load path from ResName
            // meets both forms, even though this class does no loading.
            tmp.ResName = "CH_Clothes_01";
            // The table uses only three pairings of IsLocked and CanGetFree: false/false,
            // true/false and true/true. Every record with CanGetFree true also has IsLocked true.
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            // Attachment point names are fixed per category in this table: Epos1 for clothes,
            // Epos7 for head, Epos4 for foot, Epos9 for shoes, Epos13 for wings, Epos12 for
            // eyelash, eyes and eye shadow, and Epos2 for face items.
            tmp.EffectPoint = "Epos1";
            // Only the type 1 records use "ChangeClothes". Every record of the other types uses
            // "ChangeOther".
            tmp.EffectName = "ChangeClothes";
            // An empty string means there is no requirement text. The non-empty values in this
            // table are two colon-separated parts, such as "1001:13". They are stored as plain
            // strings, and nothing in this class parses them or looks them up.
            tmp.LevelCondition = "";
            // Dictionary.Add throws ArgumentException if the key is already present. A repeated
            // key in any block would stop the fill at that block, leaving the records after it
            // unadded. The uniqueness note on each block guards against this.
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // Matching works on exact text, so a lookup with "01002" or " 1002" does not find this
            // record, while the int 1002 does, because it formats as "1002".
            tmp.key = "1002";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_02";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1009";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_09";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_09";
            // First locked record in the table, with both IsLocked and CanGetFree true. Both flags
            // are plain per-record values; nothing here computes them from other fields.
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1010";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_10";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1011";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_11";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1005";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_05";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_05";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1007";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_07";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1003";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_03";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1006";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_06";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_06";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            // First of four clothing records with a level condition. Their first parts run from
            // 1001 to 1004, and all share 13 as the second part. Every record in this table that
            // has a non-empty condition is also unlocked and not free.
            tmp.LevelCondition = "1001:13";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1012";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_12";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_12";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "1002:13";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1008";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_08";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_08";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            tmp.LevelCondition = "1003:13";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1004";
            tmp.Type = 1;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Clothes_04";
            tmp.NeedShowTail = false;
            tmp.LocationAdjust = "";
            tmp.ResName = "CH_Clothes_04";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos1";
            tmp.EffectName = "ChangeClothes";
            // Here the key and the condition's first part are both 1004. The condition stays
            // stored text all the same, and this class never feeds it to Tem.
            tmp.LevelCondition = "1004:13";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The head ornament block (type 6) starts here. It holds keys 1013 to 1027, inserted
            // out of order. Each record names a prefab under Entities/DressUp/Prefab and carries a
            // LocationAdjust suffix equal to its icon number.
            tmp.key = "1014";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_02";
            tmp.NeedShowTail = true;
            // The suffix includes its leading underscore and repeats the number found in both Icon
            // and ResName (Icon_Headdress_02 with "_02"). This holds for every head, foot, shoe
            // and wing record.
            tmp.LocationAdjust = "_02";
            // These are path-style names with no file extension. The Prefab folder segment
            // separates them from the Texture entries of types 2, 3, 4 and 7.
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_02";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1021";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_09";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_09";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1018";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_06";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_06";
            // A head ornament that is locked but flagged as free to obtain. In this block, locked
            // records alternate between free and not free across the insertion order, but each
            // value is written out separately.
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1025";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_13";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_13";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1022";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_10";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_10";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1023";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_11";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_11";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1027";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_15";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_15";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1015";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_03";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_03";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1026";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_14";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_14";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1024";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_12";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_12";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1016";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_04";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_04";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1019";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_07";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_07";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            // The head ornament condition group: four records whose conditions run from "1001:10"
            // to "1004:10". They follow the same layout as the clothing group, with a different
            // second part.
            tmp.LevelCondition = "1001:10";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1020";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_08";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_08";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:10";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1017";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_05";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_05";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:10";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1013";
            tmp.Type = 6;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Headdress_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_01";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Headdress_01";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos7";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:10";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The foot ornament block (type 5) holds keys 1028 to 1042. It has the same prefab
            // layout and suffix rule as the head ornaments, but uses attachment point Epos4.
            tmp.key = "1038";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_11";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_11";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1037";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_10";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_10";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1036";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_09";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_09";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // Key 1028 is the lowest foot ornament key, but it is inserted fourth in its block.
            // Insertion order inside each block follows neither key nor icon number.
            tmp.key = "1028";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_01";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_01";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1035";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_08";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_08";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1031";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_04";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_04";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1030";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_03";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_03";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1033";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_06";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_06";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1029";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_02";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_02";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1034";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_07";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_07";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1040";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_13";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_13";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1032";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_05";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_05";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            // The foot ornament condition group uses 4 as the second part, running from "1001:4"
            // to "1004:4". As in the other groups, these records are unlocked and not free.
            tmp.LevelCondition = "1001:4";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1041";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_14";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_14";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:4";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1039";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_12";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_12";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:4";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1042";
            tmp.Type = 5;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_FootOrna_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_15";
            tmp.ResName = "Entities/DressUp/Prefab/CH_FootOrna_15";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos4";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:4";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The shoe block (type 8) holds twelve records with keys 1043 to 1054. The wing block
            // that follows starts at 1058, so no record uses keys 1055 to 1057, and Tem("1055")
            // returns null.
            tmp.key = "1043";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_01";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_01";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1044";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_02";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_02";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1051";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_09";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_09";
            // A locked, free-to-obtain shoe. Like every true/true record in the table, it has an
            // empty level condition.
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1052";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_10";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_10";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1053";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_11";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_11";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1047";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_05";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_05";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1049";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_07";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_07";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1045";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_03";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_03";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1048";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_06";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_06";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            // The shoe condition group uses 8 as the second part, running from "1001:8" to
            // "1004:8".
            tmp.LevelCondition = "1001:8";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1054";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_12";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_12";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:8";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1050";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_08";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_08";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:8";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1046";
            tmp.Type = 8;
            tmp.IsNeedShowColorBox = true;
            tmp.Icon = "Icon_Shoe_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_04";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Shoe_04";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos9";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:8";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The wing block (type 9) holds keys 1058 to 1072. Its records are prefabs with
            // location suffixes like the other prefab categories, but unlike them they set
            // IsNeedShowColorBox to false.
            tmp.key = "1059";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_02";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_02";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1066";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_09";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_09";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1058";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_01";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_01";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1070";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_13";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_13";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1061";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_16";
            tmp.NeedShowTail = true;
            // Key order and icon numbers do not line up here: key 1061 carries wing number 16,
            // while neighbouring keys carry lower numbers. Neither value can be computed from the
            // other.
            tmp.LocationAdjust = "_16";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_16";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1063";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_06";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_06";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1064";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_07";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_07";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1065";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_08";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_08";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1068";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_11";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_11";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1069";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_12";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_12";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1071";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_14";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_14";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1060";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_03";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_03";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            // The wing condition group uses 11 as the second part, running from "1001:11" to
            // "1004:11".
            tmp.LevelCondition = "1001:11";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1062";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_05";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_05";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:11";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1067";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_10";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_10";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:11";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1072";
            tmp.Type = 9;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Wing_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "_15";
            tmp.ResName = "Entities/DressUp/Prefab/CH_Wing_15";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos13";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:11";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The eyelash block (type 2) holds keys 1073 to 1087. Its records are textures with no
            // location suffix, and none of them has a level condition.
            tmp.key = "1085";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            // The texture number is one higher than the icon number (Icon_Eyelash_13 uses
            // CH_Eyelash_14_d), and the name ends in _d. The same one-step offset appears for eyes
            // and eye shadow, but not for face items.
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_14_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1082";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_11_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1079";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_08_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1073";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_02_d";
            // Key 1073 is the lowest eyelash key and has the lowest icon number, but it sits
            // fourth in the block's insertion order.
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1074";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_03_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1086";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_15_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1081";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_10_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1076";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_05_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1075";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_04_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1084";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_13_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1078";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_07_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1083";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_12_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1087";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_16_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1077";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_06_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1080";
            tmp.Type = 2;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyelash_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyelash_09_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The eyes block (type 3) holds keys 1088 to 1102, inserted in ascending key order,
            // unlike the blocks before it. The texture numbering again runs one above the icon
            // number (Icon_Eyes_01 with CH_Eyes_02_d).
            tmp.key = "1088";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_02_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1089";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_03_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1090";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_04_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1091";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_05_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1092";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_06_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1093";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_07_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1094";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_08_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1095";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_09_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1096";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_10_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1097";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_11_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1098";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_12_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1099";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_13_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            // The eyes condition group uses 9 as the second part, running from "1001:9" to
            // "1004:9". It is the only texture category apart from face items with such a group.
            tmp.LevelCondition = "1001:9";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1100";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_14_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:9";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1101";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_15_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:9";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1102";
            tmp.Type = 3;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Eyes_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Eyes_16_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:9";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The eye shadow block (type 4) holds keys 1103 to 1117 and starts with its highest
            // key, 1117. None of its records has a level condition.
            tmp.key = "1117";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            // The texture and icon numbers again differ by one: Icon_EyeShadow_15 pairs with
            // CH_EyeShadow_16_d.
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_16_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1103";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_02_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1104";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_03_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1106";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_05_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1109";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_08_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1114";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_13_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1112";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_11_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1113";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_12_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1107";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_06_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1111";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_10_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1105";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_04_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1108";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_07_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1110";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_09_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1115";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_14_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1116";
            tmp.Type = 4;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_EyeShadow_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_EyeShadow_15_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos12";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            // The face item block (type 7) holds keys 1118 to 1132, in ascending order. The
            // texture numbers equal the icon numbers here (Icon_Mark_01 with CH_Mark_01_d), so it
            // is the one texture category without the one-step offset.
            tmp.key = "1118";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_01";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_01_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            // Face items are the only category using attachment point Epos2.
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1119";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_02";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_02_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1120";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_03";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_03_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1121";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_04";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_04_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1122";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_05";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_05_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1123";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_06";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_06_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1124";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_07";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_07_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1125";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_08";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_08_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1126";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_09";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_09_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = true;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1127";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_10";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_10_d";
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1128";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_11";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_11_d";
            // Here two locked records in a row, 1127 and 1128, are both not free, which breaks the
            // alternation seen earlier in this block. Flags are written per record and do not
            // follow from position.
            tmp.IsLocked = true;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1129";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_12";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_12_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            // The face item condition group uses 12 as the second part, running from "1001:12" to
            // "1004:12".
            tmp.LevelCondition = "1001:12";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1130";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_13";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_13_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1002:12";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1131";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_14";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_14_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1003:12";
            msData.Add(tmp.key, tmp);

            tmp = new DressupTemplate();//key有唯一性
            tmp.key = "1132";
            tmp.Type = 7;
            tmp.IsNeedShowColorBox = false;
            tmp.Icon = "Icon_Mark_15";
            tmp.NeedShowTail = true;
            tmp.LocationAdjust = "";
            tmp.ResName = "Entities/DressUp/Texture/CH_Mark_15_d";
            tmp.IsLocked = false;
            tmp.CanGetFree = false;
            tmp.EffectPoint = "Epos2";
            tmp.EffectName = "ChangeOther";
            tmp.LevelCondition = "1004:12";
            // This is the last record added. A new record block belongs inside the same if body,
            // so that it is added only during the one-time fill and under a key not used above.
            msData.Add(tmp.key, tmp);

        }
        // After the first call this always returns the filled dictionary. Callers receive the
        // shared object itself, not a snapshot.
        return msData;
    }

    /// <summary>
    /// 直接查询的数据
    /// </summary>
    public static DressupTemplate Tem(params object[] keys) {
        // Tem looks up one record by exact key after Dic makes sure the table exists. It joins the
        // arguments' text with single colons and, unlike Lis, adds no trailing colon. Example:
        // Tem("1001") and Tem(1001) both look up "1001" and return the first clothing record.
        // Tem("1001", "x") looks up "1001:x" and returns null.
        Dic();
        // Calling Tem with no arguments makes keys[0] throw IndexOutOfRangeException. A null first
        // argument throws NullReferenceException. Unlike Lis, Tem has no list-everything form.
        StringBuilder infix = new StringBuilder(keys[0].ToString());
        // With one argument the loop is skipped, and the key is that argument's text alone.
        if (keys.Length > 1) {
            for (int i = 1; i < keys.Length; i++)
            {
                // A separator goes in front of each later argument, so n arguments produce n-1
                // colons: ("a", "b", "c") becomes "a:b:c". No stored key contains a colon, so
                // multi-argument calls return null for this table.
                infix.Append(":").Append(keys[i].ToString());
            }
        }

        DressupTemplate ret = null;
        // This is a hashed, exact, case-sensitive match under the dictionary's default string
        // comparer. TryGetValue leaves ret null when the key is not found.
        if (msData.TryGetValue(infix.ToString(), out ret)) {
            // The shared instance is returned, so changes made to its fields are seen by every
            // later lookup.
            return ret;
        }
        // A key that is not in the table gives null rather than an exception. Callers must check
        // for null before reading any field.
        return null;
    }

}
