/*
 * Holds a fixed table of store entries, each with an Icon name, an IapId string and a GetCoin
 * amount, built once on first use and then looked up by key. Dic fills the shared static
 * dictionary on its first call, choosing one of two sets of IapId values from the language in the
 * settings asset. Lis and Tem both call Dic first, so callers never have to build the table
 * themselves. Tem returns the single entry for an exact key, and Lis returns every entry whose key
 * begins with a colon-separated prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORVILOR;

/// <summary>
/// Each instance is one store entry created in Dic; the fields are public and writable, so a caller
/// that changes an entry returned by Lis or Tem changes the shared copy every later lookup sees.
/// </summary>
public class StoreTemplate
{
	/// <summary>
	/// Used verbatim as the msData key, so it must be unique within one language branch or
	/// Dictionary.Add throws.
	/// </summary>
	public string key;
	/// <summary>
	/// In the non-Chinese table every Island entry has an empty string here; the Chinese table
	/// gives Island01 "Store_Island" and leaves Island02 onward empty.
	/// </summary>
	public string Icon;
	/// <summary>
	/// The Chinese branch uses the same value as the other branch with "cn" appended, for example
	/// the GetAll entry ends in "getallcn" there and in "getall" otherwise.
	/// </summary>
	public string IapId;
	/// <summary>
	/// 500 for GetAll, 250 for Game and Pony, 150 for Item and Dress, and 0 for NoAds and every
	/// Island entry, the same in both language tables.
	/// </summary>
	public int GetCoin;

    /// <summary>
    /// Shared by every caller and filled by Dic; it stays empty until the first call to Dic, Lis or
    /// Tem.
    /// </summary>
    protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();
	/// <summary>
	/// Set to true before any entry is added, so the table is built only once and the language read
	/// at that moment stays in effect even if the setting changes later.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns all entries whose key plus ":" starts with the arguments joined by ":" with a
	/// trailing ":", so only whole colon-separated segments match. Lis("GetAll") builds "GetAll:"
	/// and returns the GetAll entry, while Lis("Island") builds "Island:" and matches none of
	/// "Island01:" to "Island17:". With no arguments the prefix is empty and every entry is
	/// returned, in the dictionary's enumeration order.
	/// </summary>
	public static List<StoreTemplate> Lis(params object[] keys)
	{
		// Builds the table if needed before it is scanned.
		Dic ();
		string lInputKey = string.Empty;
		foreach (object key in keys) {
			// Each argument goes through ToString, so a null argument throws and a number such as
			// 5 becomes "5".
			lInputKey += key.ToString () + ":";
		}
		List<StoreTemplate> lItems = new List<StoreTemplate> ();
		foreach (KeyValuePair<string, StoreTemplate> item in msData) {
			// Appending ":" to the stored key lets a full key match itself; no key in this table
			// contains ":", so one argument matches at most one entry and two or more arguments
			// match none.
			if ((item.Key.ToString () + ":").StartsWith (lInputKey)) {
				lItems.Add (item.Value);
			}
		}
		return lItems;
	}

	/// <summary>
	/// Builds the table on the first call and returns the shared dictionary itself, not a copy, so
	/// entries added or removed through the result are seen by later Lis and Tem calls.
	/// </summary>
	public static Dictionary<string, StoreTemplate> Dic()
	{
		if (!msIsInit) {
			msIsInit = true;
			StoreTemplate lItem;
			// Reads Language from the settings asset and lowercases its string form, so the test
			// below ignores case.
			string lan = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString ().ToLower ();
			// Only the lowercased text "chinese" selects this table; every other language value
			// falls through to the else branch.
			if (lan == "chinese") {
				// Both branches add the same 23 keys in the same order: GetAll, Game, Item, NoAds,
				// Dress, Pony, then Island01 through Island17.
				lItem = new StoreTemplate ();
				lItem.key = "GetAll";
				lItem.Icon = "Store_Get All";
				lItem.IapId = "lb20160302ppprpgetallcn";
				lItem.GetCoin = 500;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Game";
				lItem.Icon = "Store_Get All Games";
				lItem.IapId = "lb20160302ppprpgetgamescn";
				lItem.GetCoin = 250;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Item";
				lItem.Icon = "Store_Get All Items";
				lItem.IapId = "lb20160302ppprpgetitemscn";
				lItem.GetCoin = 150;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "NoAds";
				lItem.Icon = "Store_ads";
				lItem.IapId = "lb20160302ppprpremoveadscn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Dress";
				lItem.Icon = "Store_Get All Decorates";
				lItem.IapId = "lb20160302ppprpgetcostumescn";
				lItem.GetCoin = 150;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Pony";
				lItem.Icon = "Store_Get All Pony";
				lItem.IapId = "lb20160302ppprpgetponycn";
				lItem.GetCoin = 250;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island01";
				// Island01 is the only Island entry with an icon, and only in this branch.
				lItem.Icon = "Store_Island";
				lItem.IapId = "lb20160302ppprpgetisland01cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island02";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland02cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island03";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland03cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island04";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland04cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island05";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland05cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island06";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland06cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island07";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland07cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island08";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland08cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island09";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland09cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island10";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland10cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island11";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland11cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island12";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland12cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island13";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland13cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island14";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland14cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island15";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland15cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island16";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland16cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island17";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland17cn";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
			} else {
	
				// Default table: the same keys and GetCoin values as the Chinese table, IapId
				// values without the "cn" suffix, and no icon for any Island entry.
				lItem = new StoreTemplate ();
				lItem.key = "GetAll";
				lItem.Icon = "Store_Get All";
				lItem.IapId = "lb20160302ppprpgetall";
				lItem.GetCoin = 500;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Game";
				lItem.Icon = "Store_Get All Games";
				lItem.IapId = "lb20160302ppprpgetgames";
				lItem.GetCoin = 250;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Item";
				lItem.Icon = "Store_Get All Items";
				lItem.IapId = "lb20160302ppprpgetitems";
				lItem.GetCoin = 150;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "NoAds";
				lItem.Icon = "Store_ads";
				lItem.IapId = "lb20160302ppprpremoveads";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Dress";
				lItem.Icon = "Store_Get All Decorates";
				lItem.IapId = "lb20160302ppprpgetcostumes";
				lItem.GetCoin = 150;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Pony";
				lItem.Icon = "Store_Get All Pony";
				lItem.IapId = "lb20160302ppprpgetpony";
				lItem.GetCoin = 250;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island01";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland01";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island02";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland02";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island03";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland03";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island04";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland04";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island05";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland05";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island06";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland06";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island07";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland07";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island08";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland08";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island09";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland09";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island10";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland10";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island11";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland11";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island12";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland12";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island13";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland13";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island14";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland14";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island15";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland15";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island16";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland16";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
				lItem = new StoreTemplate ();
				lItem.key = "Island17";
				lItem.Icon = string.Empty;
				lItem.IapId = "lb20160302ppprpgetisland17";
				lItem.GetCoin = 0;
				msData.Add (lItem.key, lItem);
			}
		}
		// Every call after the first skips the block above and returns the table already built.
		return msData;
	}

	/// <summary>
	/// Looks up one entry by exact key, formed by joining the string forms of the arguments with
	/// ":" and no trailing separator. Tem("Pony") returns the Pony entry; Tem("Island", 1) builds
	/// "Island:1" and returns null because no key contains ":".
	/// </summary>
	public static StoreTemplate Tem(params object[] keys)
	{
		Dic ();
		// keys[0] is read unconditionally, so calling with no arguments throws
		// IndexOutOfRangeException instead of returning null.
		StringBuilder key = new StringBuilder (keys[0].ToString());
		if (keys.Length > 1) {
			for (int i = 1; i < keys.Length; i ++) {
				key.Append (":").Append (keys[i].ToString());
			}
		}
		StoreTemplate lItem;
		// TryGetValue avoids the KeyNotFoundException an indexer would throw for an unknown key.
		if (msData.TryGetValue (key.ToString(), out lItem)) {
			return lItem;
		}
		// An unknown key yields null, so callers must check the result before reading its fields.
		return null;
	}
}
