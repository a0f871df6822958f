/*
 * Holds a fixed table of text entries keyed by short strings, built once on first use from either
 * a Chinese set or a default English set and then looked up by key. Dic fills the shared static
 * dictionary on its first call, picking the set from the language in the settings asset, and Lis
 * and Tem both call it first. Tem returns the entry for an exact key and Lis returns entries whose
 * key begins with a colon-separated prefix, matching the same way as in StoreTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORVILOR;

/// <summary>
/// Each instance pairs a key with its text; Dic creates them, and because the fields are public, a
/// caller that edits a returned entry changes it for every later lookup.
/// </summary>
public class StringsTemplate
{
	/// <summary>
	/// Numeric-looking keys are stored as strings, but Tem(1001) still finds "1001" because each
	/// argument goes through ToString.
	/// </summary>
	public string key;
	public string text;

    /// <summary>
    /// Shared by every caller and empty until the first call to Dic, Lis or Tem.
    /// </summary>
    protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string, StringsTemplate>();
	/// <summary>
	/// Set before the entries are added, so the language is read once and later setting changes do
	/// not reload the text.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Joins the arguments with ":" plus a trailing ":" and returns every entry whose key plus ":"
	/// starts with it. Lis(1001) builds "1001:" and returns the 1001 entry; Lis(100) builds "100:"
	/// and returns nothing, since partial segments never match. With no arguments every entry is
	/// returned.
	/// </summary>
	public static List<StringsTemplate> Lis(params object[] keys)
	{
		Dic ();
		string lInputKey = string.Empty;
		foreach (object key in keys) {
			lInputKey += key.ToString () + ":";
		}
		List<StringsTemplate> lItems = new List<StringsTemplate> ();
		foreach (KeyValuePair<string, StringsTemplate> item in msData) {
			// No key here contains ":", so one argument matches at most one entry and more
			// arguments match none.
			if ((item.Key.ToString () + ":").StartsWith (lInputKey)) {
				lItems.Add (item.Value);
			}
		}
		return lItems;
	}

	/// <summary>
	/// Returns the shared dictionary itself, not a copy, after building it on the first call.
	/// </summary>
	public static Dictionary<string, StringsTemplate> Dic()
	{
		if (!msIsInit) {
			msIsInit = true;
			StringsTemplate lItem;
			// Lowercasing the Language value makes the comparison below ignore case.
			string lan = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString ().ToLower ();
			// Only "chinese" selects this set; any other language value gets the English set.
			if (lan == "chinese") {
				// Both branches add the same 22 keys: Description, 1001 to 1015, and 1018 to 1023;
				// 1016 and 1017 are absent, so Tem("1016") returns null.
				lItem = new StringsTemplate ();
				lItem.key = "Description";
				// Description holds the name of the set that was loaded, so a caller can read it
				// to see which branch ran.
				lItem.text = "中文";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1001";
				// 1001 and 1002 hold the same text within each branch.
				lItem.text = "你需要达到这只小马的等级来获得这个哟。";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1002";
				lItem.text = "你需要达到这只小马的等级来获得这个哟。";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1003";
				lItem.text = "你没有足够的钻石。";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1004";
				lItem.text = "本次耗时:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1005";
				lItem.text = "最少用时:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1006";
				lItem.text = "当前分数:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1007";
				lItem.text = "最佳分数:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1008";
				lItem.text = "名字 1:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1009";
				lItem.text = "名字 2:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1010";
				lItem.text = "名字 3:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1011";
				lItem.text = "名字 4:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1012";
				lItem.text = "名字 5:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1013";
				// Entries 1013 to 1015 hold the same string in both branches, unlike the
				// translated entries around them.
				lItem.text = "3:3,4:3,5:5-3:3,2:2,3:2-5:5,2:2,1:1-2:1,3:3,1:1,6:12";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1014";
				lItem.text = "1:1,5:5-4:4,3:3,2:2-3:3,7:13,1:1,2:2-1:1,3:3,1:1,6:12";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1015";
				lItem.text = "5:5,6:6,5:5-5:5,3:3,4:4-4:4,3:3,1:1,4:4-3:3,1:1,5:5,2:2-1:1,3:3,1:1,5:5";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1018";
				lItem.text = "观看并学习";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1019";
				lItem.text = "该你了";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1020";
				lItem.text = "小马正在恢复飞行所需的体力。请耐心等候。";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1021";
				lItem.text = "确认使用这座小岛的装扮吗？这将覆盖您现有小岛的装扮！";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1022";
				lItem.text = "你确定使用钻石解锁这个小马吗？";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1023";
				lItem.text = "对不起，您的钻石还不太够，请继续玩小游戏来赚取更多的钻石吧。";
				msData.Add (lItem.key, lItem);
			} else {
				// Default set for every language other than Chinese.
				lItem = new StringsTemplate ();
				lItem.key = "Description";
				lItem.text = "English";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1001";
				lItem.text = "Sorry, you should level up to get this item.";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1002";
				lItem.text = "Sorry, you should level up to get this item.";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1003";
				lItem.text = "You don't have enough diamonds.";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1004";
				lItem.text = "Game Time:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1005";
				lItem.text = "Best Time:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1006";
				lItem.text = "Game Score:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1007";
				lItem.text = "Best Score:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1008";
				lItem.text = "Name 1:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1009";
				lItem.text = "Name 2:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1010";
				lItem.text = "Name 3:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1011";
				lItem.text = "Name 4:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1012";
				lItem.text = "Name 5:";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1013";
				lItem.text = "3:3,4:3,5:5-3:3,2:2,3:2-5:5,2:2,1:1-2:1,3:3,1:1,6:12";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1014";
				lItem.text = "1:1,5:5-4:4,3:3,2:2-3:3,7:13,1:1,2:2-1:1,3:3,1:1,6:12";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1015";
				lItem.text = "5:5,6:6,5:5-5:5,3:3,4:4-4:4,3:3,1:1,4:4-3:3,1:1,5:5,2:2-1:1,3:3,1:1,5:5";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1018";
				lItem.text = "WATCH & LEARN";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1019";
				lItem.text = "YOUR TURN";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1020";
				lItem.text = "The pony is recovering from the long-time flying. Please wait some time.";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1021";
				lItem.text = "Are you sure you want to use the decorations of this island? The decorations you are using now will be lost.";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1022";
				lItem.text = "Are you sure you want to exchange this pony with diamonds?";
				msData.Add (lItem.key, lItem);
				lItem = new StringsTemplate ();
				lItem.key = "1023";
				lItem.text = "Sorry, you don't have enough diamonds to exchange for this pony. Please earn more by playing the mini games!";
				msData.Add (lItem.key, lItem);
			}
		}
		// Calls after the first return here at once with the table already built.
		return msData;
	}

	/// <summary>
	/// Looks up one entry by exact key, joining the arguments' string forms with ":". Tem(1003)
	/// builds "1003" and returns that entry, whose text field holds the string to show.
	/// </summary>
	public static StringsTemplate Tem(params object[] keys)
	{
		Dic ();
		// keys[0] is read unconditionally, so an empty argument list throws
		// IndexOutOfRangeException.
		StringBuilder key = new StringBuilder (keys[0].ToString());
		if (keys.Length > 1) {
			for (int i = 1; i < keys.Length; i ++) {
				key.Append (":").Append (keys[i].ToString());
			}
		}
		StringsTemplate lItem;
		if (msData.TryGetValue (key.ToString(), out lItem)) {
			return lItem;
		}
		// An unknown key returns null rather than throwing, so callers must check before reading
		// text.
		return null;
	}
}
