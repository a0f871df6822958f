/// <summary>
/// Holds a fixed in-memory table of sound entries and offers two lookups over it. Each entry is
/// keyed by a colon-separated string such as "P005:key01". Dic fills the shared static dictionary
/// on its first call and returns that same instance on every call. Tem and Lis each call Dic before
/// reading, so any of the three can be the first call into the class. Tem joins its arguments with
/// colons and returns the one exact match or null. Lis turns its arguments into a prefix and
/// returns every entry whose key begins with those whole segments. The mutex fields, Name, Delay,
/// IsLoop and Volume are stored as given, and nothing here reads their contents.
/// </summary>
public class SoundTemplate
{
	/// <summary>
	/// Lookup key, which Dic also uses as the dictionary key when it adds the entry. Every key in
	/// the table has exactly two colon-separated segments, such as "P007_story:001" or
	/// "P006:006_1". That two-part shape is what Tem rebuilds from two arguments and what Lis
	/// matches segment by segment, so a new key with a third segment would only be found by passing
	/// three arguments.
	/// </summary>
	public string key;

	/// <summary>
	/// Either empty or a comma-separated list of other keys from this table, for example
	/// "Flymode:02,Flymode:04" on Flymode:03. Some entries list their own key here. The separator
	/// is a comma because keys already contain colons. This class stores the list as one string and
	/// never splits or resolves it.
	/// </summary>
	public string MutexSoundID;

	/// <summary>
	/// Either empty or a comma-separated list of keys, for example "Common:003,Common:004" on
	/// Common:close. Like MutexSoundID, it can name the entry's own key, and it is kept as one
	/// unparsed string.
	/// </summary>
	public string MutexAndStopSoundID;

	/// <summary>
	/// Resource name for the entry. It can be empty, a single name, or several names joined by
	/// colons, as in the three parts stored for PonyAni:004. Several keys share one Name, and a
	/// Name need not carry its key's number: Common:027 holds "Common_005". Lis and Tem match only
	/// on key and never look at this field.
	/// </summary>
	public string Name;

	/// <summary>
	/// Zero for most entries. The table also uses 0.15 for P002:005, 1 for P006:006_1 and 8 for
	/// P005:005. This class fixes no unit for the value.
	/// </summary>
	public float Delay;

	/// <summary>
	/// True only for PonyAni:001 to PonyAni:003, the five BGM entries, P001:004 and P007:011. That
	/// makes ten entries, and every other entry is false.
	/// </summary>
	public bool IsLoop;

	/// <summary>
	/// Set to 1 for most entries. Lower values in the table are 0.2, 0.5, 0.6 and 0.7. P006:006_1
	/// uses 2, so values above 1 do occur and code that reads this field must not assume a 0 to 1
	/// range.
	/// </summary>
	public float Volume;

	/// <summary>
	/// Shared table behind every lookup, keyed by each entry's key field. Dic hands out this very
	/// instance rather than a copy. Anything a caller adds, removes or replaces through that
	/// reference is therefore seen by later Tem and Lis calls as well.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<string, SoundTemplate> msData = new System.Collections.Generic.Dictionary<string, SoundTemplate>();

	/// <summary>
	/// Starts false. The first Dic call sets it to true, and every later call then skips the fill
	/// and returns msData as it stands.
	/// </summary>
	protected static bool msIsInit;

	/// <summary>
	/// Returns every entry whose key begins with the given segments. Each argument is turned into
	/// text with ToString and followed by a colon, so Lis("P005") builds the prefix "P005:" and
	/// Lis("P006", "006") builds "P006:006:". With no arguments the prefix is empty and every entry
	/// matches. A null argument makes obj.ToString() throw NullReferenceException before any
	/// matching happens.
	/// </summary>
	public static System.Collections.Generic.List<SoundTemplate> Lis(params object[] keys)
	{
		// Makes sure the table is filled, so Lis returns real results even when it is the first
		// call made into the class.
		SoundTemplate.Dic();
		string text = string.Empty;
		// Builds the prefix one segment at a time. Each segment keeps its trailing colon,
		// including the last one, and that final colon is what lets the test below match only
		// whole segments.
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		// A new list is built on each call, so callers may add to or remove from it without
		// touching msData. The entries inside the list are still the shared instances.
		System.Collections.Generic.List<SoundTemplate> list = new System.Collections.Generic.List<SoundTemplate>();
		// Scans every entry, so a call costs the same whatever the prefix is. The result order is
		// the dictionary's enumeration order, which Dictionary does not document as fixed. Callers
		// that need a particular order must sort the result themselves.
		foreach (System.Collections.Generic.KeyValuePair<string, SoundTemplate> keyValuePair in SoundTemplate.msData)
		{
			// The key gets a colon appended before the test, so a match has to end on a segment
			// boundary. With prefix "P006:006:", key "P006:006" matches as "P006:006:", while
			// "P006:006_1:" does not. With prefix "P007:", every "P007_story" key is left out.
			// StartsWith(string) with no comparison argument uses the current culture.
			if ((keyValuePair.Key.ToString() + ":").StartsWith(text))
			{
				// Adds the same instance that msData holds. If a caller changes a field on a
				// returned entry, later Tem and Lis results show that change.
				list.Add(keyValuePair.Value);
			}
		}
		// Returns an empty list, never null, when nothing matches. For example, Lis("P001", 1)
		// builds "P001:1:", which matches no key because int.ToString adds no zero padding.
		return list;
	}

	/// <summary>
	/// Fills msData with the fixed entries on the first call and returns the shared dictionary on
	/// every call. Each entry is built in an object initializer that sets all seven fields, then
	/// added under its own key. Dictionary.Add throws ArgumentException on a repeated key, so a new
	/// entry must use a key that appears nowhere else in the list.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, SoundTemplate> Dic()
	{
		// Guards the one-time fill. Once it has run, the method does nothing but return msData.
		if (!SoundTemplate.msIsInit)
		{
			// The flag is raised before the first Add. Later calls see it and return at once,
			// which keeps them from adding the same keys again and hitting the exception Add
			// throws on a duplicate key.
			SoundTemplate.msIsInit = true;
			// Every block below follows one pattern: build an entry with all fields set, then add
			// it under item.key. The variable item is reused, but each block assigns a fresh
			// instance, so entries already added are left unchanged.
			SoundTemplate item = new SoundTemplate
			{
				key = "CG:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "CG_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			// Adds the entry under item.key, so for every entry added here the dictionary key and
			// the key field hold the same string.
			SoundTemplate.msData.Add(item.key, item);
			// The "Common" keys that end in a word get a Name built from "Common_" plus that word.
			// The exception is "Common:button", whose Name is just "button".
			item = new SoundTemplate
			{
				key = "Common:button",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "button",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:camera",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_camera",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:popup",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_popup",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexAndStopSoundID lists "Common:003" and "Common:004", two entries that are only
			// added further down. Dic finishes the whole fill before any lookup runs, so the order
			// of addition does not affect whether Tem can resolve those keys.
			item = new SoundTemplate
			{
				key = "Common:close",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "Common:003,Common:004",
				Name = "Common_close",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Common:014 to Common:018 carry Names from the ponyVoice and princessVoice series
			// rather than a Name built from the key.
			item = new SoundTemplate
			{
				key = "Common:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_073",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_042",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_041",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_074",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_043",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The numbered Common keys are not added in numeric order: 014 to 018 come before 001.
			// Lis does not sort, so its output follows the dictionary's order rather than the key
			// numbers.
			item = new SoundTemplate
			{
				key = "Common:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Common:003 and Common:004 are the two keys that Common:close lists in its
			// MutexAndStopSoundID. Both use princessVoice Names.
			item = new SoundTemplate
			{
				key = "Common:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_044",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_045",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Key "Common:027" holds Name "Common_005". A Name therefore cannot be derived from
			// its key by swapping the colon for an underscore, and code must read the Name field
			// instead.
			item = new SoundTemplate
			{
				key = "Common:027",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_005",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Common:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Common_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// First entry with IsLoop set to true. PonyAni:002 and PonyAni:003 below loop as well.
			item = new SoundTemplate
			{
				key = "PonyAni:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_001",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// PonyAni:002 and PonyAni:003 share the Name "PonyAni_rush" with identical settings.
			// They are still two separate instances, so a change to one does not show up in the
			// other.
			item = new SoundTemplate
			{
				key = "PonyAni:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_rush",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_rush",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// First Name with several parts: three names joined by colons. Here the colon is only
			// part of the string value, and nothing in this class splits Name.
			item = new SoundTemplate
			{
				key = "PonyAni:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_004_1:PonyAni_004_2:PonyAni_004_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// PonyAni:022 is added between PonyAni:007 and PonyAni:010. Insertion order carries no
			// meaning that Tem relies on.
			item = new SoundTemplate
			{
				key = "PonyAni:022",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_022",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_012",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_013",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_014",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_015_1:PonyAni_015_2:PonyAni_015_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Key PonyAni:016 holds Name "PonyAni_025", so its key number and Name number differ.
			item = new SoundTemplate
			{
				key = "PonyAni:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_025",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_017",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:019",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_019",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_020",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:021",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_021",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:024",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_024",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "PonyAni:026",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "PonyAni_026",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// All five BGM entries loop at volume 1. Lis("BGM") returns the five of them and
			// nothing else, because no other key begins with "BGM:".
			item = new SoundTemplate
			{
				key = "BGM:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "BGM_001",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "BGM:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "BGM_002",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "BGM:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "BGM_003",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// BGM:004 maps to "BGM_005" and BGM:005 maps to "BGM_004". For these two entries the
			// key number and the Name number are crossed.
			item = new SoundTemplate
			{
				key = "BGM:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "BGM_005",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "BGM:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "BGM_004",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Enter keys use a second segment such as "P002". Lis("Enter") returns every Enter
			// entry, while Tem("Enter", "P002") returns only this one. The Name holds two
			// colon-joined names.
			item = new SoundTemplate
			{
				key = "Enter:P002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_015:ponyVoice_034",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_020",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_023:princessVoice_024",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_039",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_027",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_034",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:P008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_036",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexSoundID names "Enter:intro02" and "Enter:Selet01", the two entries added right
			// after this one. The keys are spelled exactly as in those entries, so Tem finds both.
			item = new SoundTemplate
			{
				key = "Enter:Select",
				MutexSoundID = "Enter:intro02,Enter:Selet01",
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_000",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:intro02",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_076",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Enter:Selet01",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_077",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Seven colon-joined names. Two of them, "ponyVoice_001" and "ponyVoice_083", are also
			// the whole Name of Main:002 and Main:032.
			item = new SoundTemplate
			{
				key = "Main:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_004:ponyVoice_005:ponyVoice_006:ponyVoice_007:ponyVoice_090:ponyVoice_001:ponyVoice_083",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:031",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_082",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:032",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_083",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:033",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_084",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Main:013 is added after Main:033, which again shows that nothing here depends on
			// numeric order.
			item = new SoundTemplate
			{
				key = "Main:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_085",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_003",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// First entry below full volume, at 0.5.
			item = new SoundTemplate
			{
				key = "Main:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.6f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Main:007 and Main:008 share the Name "Main_007" and the volume 0.6.
			item = new SoundTemplate
			{
				key = "Main:008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.6f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:009",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_013:ponyVoice_014",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P007_018" follows another group's numbering. The same Name is also used by
			// P002:016, P006:013, P006:020 and P007:018.
			item = new SoundTemplate
			{
				key = "Main:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_016",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_017",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexSoundID holds this entry's own key, "Main:019". P004:001, P005:011, P005:012
			// and P006:010 do the same. The Name has four colon-joined parts.
			item = new SoundTemplate
			{
				key = "Main:019",
				MutexSoundID = "Main:019",
				MutexAndStopSoundID = string.Empty,
				Name = "Main_019_1:Main_019_2:Main_019_3:Main_019_4",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:022",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_022",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:023",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_023",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:025",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_025",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name is empty here and in Main:028, P001:208 and P005:401. These entries still exist
			// in the table, so Tem returns them rather than null, and a reader of Name must handle
			// the empty string.
			item = new SoundTemplate
			{
				key = "Main:027",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = string.Empty,
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:028",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = string.Empty,
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Main:035",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_078",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Three colon-joined ponyVoice names, numbered consecutively.
			item = new SoundTemplate
			{
				key = "Main:036",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_079:ponyVoice_080:ponyVoice_081",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Flymode:02 to Flymode:05 refer to one another through both mutex fields, and every
			// key they list is defined within this group.
			item = new SoundTemplate
			{
				key = "Flymode:01",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// This entry sets both lists: MutexSoundID names Flymode:04 and MutexAndStopSoundID
			// names Flymode:03.
			item = new SoundTemplate
			{
				key = "Flymode:02",
				MutexSoundID = "Flymode:04",
				MutexAndStopSoundID = "Flymode:03",
				Name = "ponyVoice_086",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Flymode:03",
				MutexSoundID = "Flymode:02,Flymode:04",
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_009_1:ponyVoice_009_2:ponyVoice_087_1:ponyVoice_087_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexAndStopSoundID lists three keys separated by commas. The Name has three
			// colon-joined parts.
			item = new SoundTemplate
			{
				key = "Flymode:04",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "Flymode:03,Flymode:02,Flymode:05",
				Name = "Flymode_004_1:Flymode_004_2:Flymode_004_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "Flymode:05",
				MutexSoundID = "Flymode:04",
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_088",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Start of the P001 group. Lis("P001") returns all of these entries together,
			// including those whose second segment ends in a letter.
			item = new SoundTemplate
			{
				key = "P001:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_015",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Some keys end in a letter, such as "P001:001A" and "P001:201A". Tem matches them
			// only by their exact text. Lis("P001", "001") does not return this entry, because
			// "P001:001A:" does not begin with "P001:001:".
			item = new SoundTemplate
			{
				key = "P001:001A",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_016:princessVoice_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Loops, unlike every other entry in the P001 group.
			item = new SoundTemplate
			{
				key = "P001:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_004",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:009",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_009",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_003:ponyVoice_017",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:101",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_004:ponyVoice_019",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:102",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:103",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_020",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:104",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_023",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:105",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:106",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_106",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Key P001:109 holds Name "P001_110" at volume 0.5.
			item = new SoundTemplate
			{
				key = "P001:109",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_110",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:113",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_005",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:114",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:115",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_022",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:116",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_116",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:117",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_117",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:119",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_119",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:201",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:201A",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_024",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:202",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_025",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The Names "P001_212", "P001_213" and "P001_220" each appear twice: under P001:203
			// and P001:212, P001:204 and P001:213, and P001:205 and P001:220.
			item = new SoundTemplate
			{
				key = "P001:203",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_212",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:204",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_213",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:205",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_220",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:206",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_206",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:207",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_207",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:208",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = string.Empty,
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Two ponyVoice names joined by a colon.
			item = new SoundTemplate
			{
				key = "P001:209",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_026:ponyVoice_027",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P003_016" is shared with P003:016 and P005:009.
			item = new SoundTemplate
			{
				key = "P001:210",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_016",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P001_312" is used by four keys: P001:211, P001:312, P002:019 and P003:002.
			item = new SoundTemplate
			{
				key = "P001:211",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_312",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:212",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_212",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:213",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_213",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:214",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_214",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P001_220_1" differs from the "P001_220" of P001:205 and P001:220 only by its
			// suffix. The stored strings stay distinct.
			item = new SoundTemplate
			{
				key = "P001:215",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_220_1",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:216",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_216",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:217",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_028",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:218",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_218",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:219",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_219",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:220",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_220",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:221",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_009",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:222",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:223",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_029",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:301",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:302",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_030",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Three Name parts numbered _1 to _3 under one key.
			item = new SoundTemplate
			{
				key = "P001:303",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_303_1:P001_303_2:P001_303_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P001:304 and P001:305 both play at volume 0.5.
			item = new SoundTemplate
			{
				key = "P001:304",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_304",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:305",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_305",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			// One Name mixes a princessVoice name with two ponyVoice parts, all joined by colons.
			item = new SoundTemplate
			{
				key = "P001:306",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_012:ponyVoice_031_1:ponyVoice_031_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:307",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_307",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:308",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_308",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:309",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_032",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:310",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_013",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:311",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_311",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:312",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_312",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:313",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_313",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:314",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_314",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:315",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_033:princessVoice_014",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:316",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_316",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:317",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_317",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:318",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_318",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:319",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_319",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P001:320",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_320",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Added before P002:001. Shares the Name "ponyVoice_047" with P005:016.
			item = new SoundTemplate
			{
				key = "P002:321",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_047",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P002_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexAndStopSoundID names this entry's own key. P002:004, P003:003 and P003:015 do
			// the same.
			item = new SoundTemplate
			{
				key = "P002:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "P002:002",
				Name = "P002_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_016",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "P002:004",
				Name = "P002_004_1:P002_004_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The only entry with Delay 0.15. P002:006 below lists "P002:005" in its
			// MutexAndStopSoundID.
			item = new SoundTemplate
			{
				key = "P002:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P002_005",
				Delay = 0.15f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "P002:005",
				Name = "P002_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_017",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P002_012",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P002_015",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Reuses the Name "Main_011", which is also held by Main:011.
			item = new SoundTemplate
			{
				key = "P002:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "Main_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_035:princessVoice_019",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:019",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_312",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P002:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P002_020",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "commonVoice" carries no number and is also used by P005:008.
			item = new SoundTemplate
			{
				key = "P003:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "commonVoice",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_312",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "P003:003",
				Name = "P003_003",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_004",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P003:005 has four Name parts and P003:006 has three, and both play at volume 0.5.
			item = new SoundTemplate
			{
				key = "P003:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_005_1:P003_005_2:P003_005_3:P003_005_4",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_006_1:P003_006_2:P003_006_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_212",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P003:008 and P003:009 both use the Name "P003_009".
			item = new SoundTemplate
			{
				key = "P003:008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_009",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:009",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_009",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_012",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_022",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "P003:015",
				Name = "ponyVoice_037",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexSoundID points to "P001:016", a key in another group. The mutex lists are not
			// limited to the entry's own prefix.
			item = new SoundTemplate
			{
				key = "P003:016",
				MutexSoundID = "P001:016",
				MutexAndStopSoundID = string.Empty,
				Name = "P003_016",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_021_1:princessVoice_021_2:ponyVoice_036",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The first part of this Name begins with "P001_", while the other two begin with
			// "P003_". The string is stored exactly as written.
			item = new SoundTemplate
			{
				key = "P003:019",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P001_019_1:P003_019_2:P003_019_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P003:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_020",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P003:013 is added after P003:020.
			item = new SoundTemplate
			{
				key = "P003:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_013",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Five Name parts that mix ponyVoice and princessVoice names. MutexSoundID holds this
			// entry's own key.
			item = new SoundTemplate
			{
				key = "P004:001",
				MutexSoundID = "P004:001",
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_038_1:ponyVoice_038_2:ponyVoice_038_3:princessVoice_025_1:princessVoice_025_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P004:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P004_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P004:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P004_003",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P004:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P004_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P004:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P004_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexAndStopSoundID names "Enter:P005", an entry from the Enter group. P005:007
			// lists the same key.
			item = new SoundTemplate
			{
				key = "P005:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "Enter:P005",
				Name = "ponyVoice_040",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_043_1:ponyVoice_043_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_046_1:ponyVoice_046_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Shares the Name "ponyVoice_060" with P005:022 and P006:end.
			item = new SoundTemplate
			{
				key = "P005:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_060",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Delay 8 is the largest delay in the table. P005:017 and P005:020 use the same Name
			// with Delay 0.
			item = new SoundTemplate
			{
				key = "P005:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_059",
				Delay = 8f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P005:key01 to P005:key13 follow one pattern: each Name is "P005_", then the key's
			// second segment, then "_A". P005:keyMiss drops the "_A".
			item = new SoundTemplate
			{
				key = "P005:key01",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key01_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key02",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key02_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key03",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key03_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key04",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key04_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key05",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key05_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key06",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key06_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key07",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key07_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key08",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key08_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key09",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key09_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key10",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key10_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key11",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key11_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key12",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key12_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:key13",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_key13_A",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:keyMiss",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_keyMiss",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Second segments with four digits. Lis("P005", "101") returns P005:101 but not
			// P005:1013, because "P005:1013:" does not begin with "P005:101:".
			item = new SoundTemplate
			{
				key = "P005:1013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_1013",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:1014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_1014",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:1015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_1015",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = "Enter:P005",
				Name = "ponyVoice_044",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "commonVoice",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:009",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P003_016",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_045",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P005:011 and P005:012 each name themselves in MutexSoundID. P005:011 uses the Name
			// "P005_011_1", while P005:012 uses "P005_011".
			item = new SoundTemplate
			{
				key = "P005:011",
				MutexSoundID = "P005:011",
				MutexAndStopSoundID = string.Empty,
				Name = "P005_011_1",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Volume 0.2 is the lowest in the table.
			item = new SoundTemplate
			{
				key = "P005:012",
				MutexSoundID = "P005:012",
				MutexAndStopSoundID = string.Empty,
				Name = "P005_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.2f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_013",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Same two-part Name as P005:003, held in a separate instance.
			item = new SoundTemplate
			{
				key = "P005:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_046_1:ponyVoice_046_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_047",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_059",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P008_008" is shared with P005:006, P006:006 and P008:008.
			item = new SoundTemplate
			{
				key = "P005:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_059",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:022",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_060",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:101",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_048",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:102",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_049",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:103",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_050",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:105",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_105",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:201",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_051",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:202",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_052",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:203",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_053",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:204",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_054",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:205",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_205",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:206",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_206",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:301",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_055",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:302",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_056",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:303",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_057",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:304",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_058",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:305",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_305",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:401",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = string.Empty,
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:402",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_402",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Key numbers jump from 402 to 524. Keys are labels, not indexes, so gaps have no
			// effect on lookups.
			item = new SoundTemplate
			{
				key = "P005:524",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_041_1:ponyVoice_041_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:525",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_042_1:ponyVoice_042_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P005:526",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P005_526",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Non-numeric second segment, added before P006:001. Shares the Name "ponyVoice_060"
			// with P005:004 and P005:022.
			item = new SoundTemplate
			{
				key = "P006:end",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_060",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_002",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Six Name parts. P006:016 reuses the same string.
			item = new SoundTemplate
			{
				key = "P006:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_003_1:P006_003_2:P006_003_3:P006_003_4:P006_003_5:P006_003_6",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// This entry, and several P006 and P008 entries after it, spell "princessvoice" with a
			// lowercase v, unlike the "princessVoice" Names elsewhere. The strings are stored
			// exactly as written.
			item = new SoundTemplate
			{
				key = "P006:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessvoice_031_3:princessvoice_030_1:princessvoice_030_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The second segment "006_1" keeps this key distinct from "P006:006". Tem("P006",
			// "006") returns only P006:006, while Lis("P006") returns both. Delay 1 and Volume 2
			// appear on no other entry.
			item = new SoundTemplate
			{
				key = "P006:006_1",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessvoice_031_2:princessvoice_031_5:princessvoice_031_4",
				Delay = 1f,
				IsLoop = false,
				Volume = 2f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P008_008" at volume 0.7. The other entries with that Name use volume 1.
			item = new SoundTemplate
			{
				key = "P006:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.7f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Same three-part Name as P006:014, but at volume 0.6 where P006:014 uses 1.
			item = new SoundTemplate
			{
				key = "P006:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_062_1:ponyVoice_062_2:ponyVoice_062_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.6f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_028",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:009",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessvoice_031_1:princessvoice_031_2:princessvoice_031_4:princessvoice_031_5",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// The first Name part "P006_010" has no suffix, while the other two have _1 and _2.
			// MutexSoundID holds this entry's own key.
			item = new SoundTemplate
			{
				key = "P006:010",
				MutexSoundID = "P006:010",
				MutexAndStopSoundID = string.Empty,
				Name = "P006_010:P006_010_1:P006_010_2",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_011",
				Delay = 0f,
				IsLoop = false,
				Volume = 0.5f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:014",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_062_1:ponyVoice_062_2:ponyVoice_062_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:015",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_029",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_003_1:P006_003_2:P006_003_3:P006_003_4:P006_003_5:P006_003_6",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:017",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P006_017",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:019",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_030_1:princessVoice_030_2:princessVoice_030_3:princessVoice_030_4",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:020",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:022",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_019",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P008_010" is shared with P008:010.
			item = new SoundTemplate
			{
				key = "P006:023",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:024",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_063",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P006:026",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_061",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Group "P007_story" is separate from "P007" as far as Lis is concerned. Lis("P007")
			// leaves out these four entries, and Lis("P007_story") leaves out the P007 entries.
			item = new SoundTemplate
			{
				key = "P007_story:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_064",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007_story:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_032",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007_story:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_065",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007_story:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_033",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:001",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_001",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_002_1:P007_002_2:P007_002_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_003",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_004",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Loops, the only P007 entry that does.
			item = new SoundTemplate
			{
				key = "P007:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_011",
				Delay = 0f,
				IsLoop = true,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_012",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_068",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// MutexSoundID lists "P007:016" and "P007:017". The table has an entry for "P007:016"
			// but none for "P007:017", so Tem("P007", "017") returns null.
			item = new SoundTemplate
			{
				key = "P007:014",
				MutexSoundID = "P007:016,P007:017",
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_067_1:ponyVoice_067_2:ponyVoice_067_3",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:016",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_069:ponyVoice_070",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:018",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_018",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Name "P007_019" is shared with P006:022.
			item = new SoundTemplate
			{
				key = "P007:019",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_019",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:022",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_071:princessVoice_035",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:024",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_066",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P007:025",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P007_025",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:002",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_037",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Six Name parts: one princessVoice name followed by five lowercase princessvoice_031
			// parts. P008:012 repeats the pattern with a different first name.
			item = new SoundTemplate
			{
				key = "P008:003",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_038:princessvoice_031_1:princessvoice_031_2:princessvoice_031_3:princessvoice_031_4:princessvoice_031_5",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// P008:012 is added between P008:003 and P008:004.
			item = new SoundTemplate
			{
				key = "P008:012",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_039:princessvoice_031_1:princessvoice_031_2:princessvoice_031_3:princessvoice_031_4:princessvoice_031_5",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:004",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_004",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:005",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_005",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:006",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_006",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:007",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_007",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:008",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_008",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:010",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "P008_010",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			item = new SoundTemplate
			{
				key = "P008:011",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "princessVoice_040",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
			// Last entry. Any entry added after it must follow the same initializer-then-Add
			// pattern and use a key not used above, or Add throws.
			item = new SoundTemplate
			{
				key = "P008:013",
				MutexSoundID = string.Empty,
				MutexAndStopSoundID = string.Empty,
				Name = "ponyVoice_072",
				Delay = 0f,
				IsLoop = false,
				Volume = 1f
			};
			SoundTemplate.msData.Add(item.key, item);
		}
		// Returns the same dictionary object on every call, never a copy. On every call after the
		// first, no entries are added.
		return SoundTemplate.msData;
	}

	/// <summary>
	/// Returns the entry whose key equals the arguments joined with colons, or null if there is
	/// none. Tem("P005", "key01") builds "P005:key01". Numbers are not padded, so Tem("P001", 1)
	/// builds "P001:1" and returns null, and callers must pass "001". A single argument is used as
	/// it is, so Tem("P005:key01") finds the same entry.
	/// </summary>
	public static SoundTemplate Tem(params object[] keys)
	{
		// Makes sure the table is filled before the lookup, just as Lis does.
		SoundTemplate.Dic();
		// keys[0] is read without a length check. Calling Tem with no arguments throws
		// IndexOutOfRangeException, and a null first argument throws NullReferenceException from
		// ToString.
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(keys[0].ToString());
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				// Each later argument is written with a colon before it. Three arguments such as
				// ("P001", "001", "x") produce "P001:001:x", which matches nothing because every
				// key has two segments.
				stringBuilder.Append(":").Append(keys[i].ToString());
			}
		}
		SoundTemplate result;
		// TryGetValue uses the dictionary's default string comparer, which is ordinal and
		// case-sensitive, so "p005:key01" finds nothing.
		if (SoundTemplate.msData.TryGetValue(stringBuilder.ToString(), out result))
		{
			// Returns the shared instance from msData. Changes a caller makes to its fields
			// persist for later lookups.
			return result;
		}
		// Returns null when no key matches, so callers must check the result before using it.
		return null;
	}
}
