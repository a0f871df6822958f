/*
 * Holds a fixed table that maps animation keys to a wing animation name and a sound ID, built
 * lazily into a static dictionary. Dic fills msData on its first call and returns that same
 * dictionary afterwards. Lis and Tem both call Dic first, so either can be the first entry point.
 * Tem joins its arguments with colons into one exact key and returns the match or null. Lis joins
 * them with trailing colons and returns every entry whose key plus a colon starts with that
 * string. No key added here contains a colon, so Lis returns either the whole table or at most one
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// One row of the table. Instances are created only inside Dic, and Lis, Tem and the dictionary all
/// hand out those same instances, so changing a field changes it for every later caller.
/// </summary>
public class WingsAniMappingTemplate {
    //<summary>
    //ID
    //</summary>
    public string key;
    //<summary>
    //飞行动画
    //</summary>
    public string WingsAnimation;
    //<summary>
    //声音ID
    //</summary>
    public string SoundID;

    /// <summary>
    /// Shared by every caller for the life of the process. Only Dic fills it, and Dic returns it
    /// directly, so additions or removals made through that reference are seen by Lis and Tem.
    /// </summary>
    protected static Dictionary<string, WingsAniMappingTemplate> msData = new Dictionary<string, WingsAniMappingTemplate>();
    /// <summary>
    /// Set to true before the first entry is added, so later Dic calls skip the filling block and
    /// never add the same keys twice.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// Builds a prefix by appending each key's ToString plus a colon: Lis("walk") gives "walk:" and
    /// Lis("a", 2) gives "a:2:". A null element throws NullReferenceException on ToString. With no
    /// arguments the prefix is empty and every entry is returned.
    /// </summary>
    public static List<WingsAniMappingTemplate> Lis(params object[] keys) {
        // 初始化字典
        Dic();

        string keyString = string.Empty;
        foreach (object key in keys) {
            keyString += key.ToString() + ":";
        }

        List<WingsAniMappingTemplate> list = new List<WingsAniMappingTemplate>();
        // Compares against the stored key with a colon appended, so a match must cover a whole
        // key. For Lis("walk"), "walk:" matches but "walk_01:" does not. Lis("fly") matches
        // nothing even though fly_walk and fly_idle exist.
        foreach (KeyValuePair<string, WingsAniMappingTemplate> pair in msData) {
            if ((pair.Key.ToString() + ":").StartsWith(keyString)) {
                list.Add(pair.Value);
            }
        }

        // The list is new on each call but holds the shared row objects. Its order follows
        // Dictionary enumeration, which the library does not guarantee.
        return list;
    }
    /// <summary>
    /// Fills msData once with the hard-coded rows below and returns the live dictionary on every
    /// call, including the first.
    /// </summary>
    public static Dictionary<string, WingsAniMappingTemplate> Dic() {
        if (msIsInit == false) {
            msIsInit = true;
            // One variable is reused, but a new instance is created before each row, so every
            // dictionary entry is a distinct object.
            WingsAniMappingTemplate item;
            item = new WingsAniMappingTemplate();
            item.key = "lock_idle";
            item.WingsAnimation = "sleep_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // walk_01 and walk carry the same sound ID but are separate rows. Because of the colon
            // suffix, Lis("walk") returns only the walk row.
            item = new WingsAniMappingTemplate();
            item.key = "walk_01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:001";
            msData.Add(item.key, item);

            // The three choose_idle rows differ only in key. Tem needs the full name, such as
            // choose_idle02, and no shorter prefix returns the group.
            item = new WingsAniMappingTemplate();
            item.key = "choose_idle01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "choose_idle02";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "choose_idle03";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "choose_ok";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // rush and fly_rush share one sound ID but map to different wing animations: idle_w
            // here and fly_rush_w further down.
            item = new WingsAniMappingTemplate();
            item.key = "rush";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:003";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "run";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:002";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "walk";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:001";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "idle";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "standSpc_01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "standSpc_02";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "standSpc_03";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:019";
            msData.Add(item.key, item);

            // lock_idle and sleep both map to sleep_w, so Tem("lock_idle").WingsAnimation and
            // Tem("sleep").WingsAnimation return the same string.
            item = new WingsAniMappingTemplate();
            item.key = "sleep";
            item.WingsAnimation = "sleep_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // The sleep transition rows use their own wing animations, each being the key with _w
            // appended. For example, Tem("sleep_trB") yields sleep_trB_w.
            item = new WingsAniMappingTemplate();
            item.key = "sleep_trA";
            item.WingsAnimation = "sleep_trA_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sleep_trB";
            item.WingsAnimation = "sleep_trB_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "chr_tap01";
            item.WingsAnimation = "chr_tap01_w";
            item.SoundID = @"PonyAni:017";
            msData.Add(item.key, item);

            // chr_tap02 and chr_tap03 map to flySlow, while chr_tap01 keeps its own _w animation.
            // chr_tap03 reuses the sound ID of standSpc_03.
            item = new WingsAniMappingTemplate();
            item.key = "chr_tap02";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:018";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "chr_tap03";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:019";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "caress_01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "caress_02";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "fly_walk";
            item.WingsAnimation = "fly_walk_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // fly_idle, flySpc_01 and chr_tap_fly02 share both the wing animation flySlow and the
            // same sound ID.
            item = new WingsAniMappingTemplate();
            item.key = "fly_idle";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:005";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "idle_03_trA";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:008";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "idle_03_trB";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:009";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "flySpc_01";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:005";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "flySpc_02";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:010";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "chr_tap_fly01";
            item.WingsAnimation = "chr_tap_fly01_w";
            item.SoundID = @"PonyAni:010";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "chr_tap_fly02";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:005";
            msData.Add(item.key, item);

            // chr_tap_fly03_w is also used by flyPreform_01 further down, and the two rows are
            // separate objects, so editing one row does not change the other.
            item = new WingsAniMappingTemplate();
            item.key = "chr_tap_fly03";
            item.WingsAnimation = "chr_tap_fly03_w";
            item.SoundID = @"PonyAni:022";
            msData.Add(item.key, item);

            // Many of the rows that follow map to idle_w and differ mainly in sound ID. Where no
            // sound is given, SoundID comes back as an empty string, not null.
            item = new WingsAniMappingTemplate();
            item.key = "bathe";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:012";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "enjoy";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:016";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "eat";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sitDown";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sitDown_trA";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sitDown_trB";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sitSpc_01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "sitSpc_02";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // Each showClt row maps to a wing animation named after its key with _w appended.
            item = new WingsAniMappingTemplate();
            item.key = "showClt_idle";
            item.WingsAnimation = "showClt_idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "showClt_01";
            item.WingsAnimation = "showClt_01_w";
            item.SoundID = @"PonyAni:013";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "showClt_02";
            item.WingsAnimation = "showClt_02_w";
            item.SoundID = @"PonyAni:014";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "playWait";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // jump, jumpPerfect, jumpmiss and fly_jump all carry one sound ID. Lookups are
            // case-sensitive, so Tem("jumpMiss") returns null while Tem("jumpmiss") finds its row.
            item = new WingsAniMappingTemplate();
            item.key = "jump";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:004";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "kick_idle";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "kick";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:015";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "dizzy";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "receive";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "jumpPerfect";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:004";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "jumpmiss";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:004";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "flyPreform_01";
            item.WingsAnimation = "chr_tap_fly03_w";
            item.SoundID = @"PonyAni:026";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "trouble";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "giveItem";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "levelUp";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:016";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "fly_rush";
            item.WingsAnimation = "fly_rush_w";
            item.SoundID = @"PonyAni:003";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "fly_jump";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"PonyAni:004";
            msData.Add(item.key, item);

            // The raceMiss rows are numbered 01, 02 and 05. Tem("raceMiss_03") returns null
            // because only the keys added here exist.
            item = new WingsAniMappingTemplate();
            item.key = "raceMiss_01";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:021";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "raceMiss_02";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:024";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "raceMiss_05";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"PonyAni:020";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "satisfied";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // Each storyMagic row maps its key to the same key with _w appended. The shared prefix
            // does not help Lis: Lis("P005_storyMagic_02") builds "P005_storyMagic_02:", and no
            // stored key plus a colon starts with it.
            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_02_001";
            item.WingsAnimation = "P005_storyMagic_02_001_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_02_002";
            item.WingsAnimation = "P005_storyMagic_02_002_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_02_003";
            item.WingsAnimation = "P005_storyMagic_02_003_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_02_004";
            item.WingsAnimation = "P005_storyMagic_02_004_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "performance";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // performance and cast sit between the story groups. Their place in insertion order
            // has no effect on Tem, which looks up by exact key.
            item = new WingsAniMappingTemplate();
            item.key = "cast";
            item.WingsAnimation = "cast_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // Group 03 holds five rows and group 04 holds six, and each row needs its own Tem call
            // with the full key.
            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_03_001";
            item.WingsAnimation = "P005_storyMagic_03_001_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_03_002";
            item.WingsAnimation = "P005_storyMagic_03_002_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_03_003";
            item.WingsAnimation = "P005_storyMagic_03_003_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_03_004";
            item.WingsAnimation = "P005_storyMagic_03_004_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_03_005";
            item.WingsAnimation = "P005_storyMagic_03_005_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_001";
            item.WingsAnimation = "P005_storyMagic_04_001_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_002";
            item.WingsAnimation = "P005_storyMagic_04_002_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_003";
            item.WingsAnimation = "P005_storyMagic_04_003_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_004";
            item.WingsAnimation = "P005_storyMagic_04_004_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_005";
            item.WingsAnimation = "P005_storyMagic_04_005_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "P005_storyMagic_04_006";
            item.WingsAnimation = "P005_storyMagic_04_006_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "inquisitive";
            item.WingsAnimation = "idle_w";
            item.SoundID = @"";
            msData.Add(item.key, item);

            item = new WingsAniMappingTemplate();
            item.key = "dance";
            item.WingsAnimation = "flySlow";
            item.SoundID = @"";
            msData.Add(item.key, item);

            // fly_miss is the final row added. Any row added after it follows the same pattern and
            // must use a key not already in the table.
            item = new WingsAniMappingTemplate();
            item.key = "fly_miss";
            item.WingsAnimation = "fly_miss_w";
            item.SoundID = @"";
            msData.Add(item.key, item);
        }

        // Returns the same live dictionary on every call, never a copy. Lis and Tem ignore this
        // return value and read msData directly.
        return msData;
    }
    /// <summary>
    /// Joins the arguments with colons into one exact key: Tem("run") looks up "run" and Tem("a",
    /// 1) looks up "a:1". keys must hold at least one element, because keys[0] is read without a
    /// length check and an empty call throws IndexOutOfRangeException.
    /// </summary>
    public static WingsAniMappingTemplate Tem(params object[] keys) {
        // 初始化字典
        Dic();

        StringBuilder key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1) {
            // Starts at index 1 because the first key is already in the builder. Separators
            // therefore appear only between keys, unlike Lis, which also adds a trailing colon.
            for (int i = 1; i < keys.Length; i++) {
                key.Append(":").Append(keys[i].ToString());
            }
        }

        WingsAniMappingTemplate temp;
        // TryGetValue avoids the KeyNotFoundException the indexer would throw. A missing key gives
        // null, and so does any multi-part key, since no stored key has a colon.
        if (msData.TryGetValue(key.ToString(), out temp)) {
            return temp;
        }

        return null;
    }



}
