using UnityEngine;

namespace TORVILOR
{
	/// <summary>
	/// The game's settings, shipped as an asset.
	/// </summary>
	public class SettingAsset : ScriptableObject
	{
		/// <summary>
		/// Language of the texts, store and login tables.
		/// </summary>
		public SystemLanguage Language = SystemLanguage.English;
	}
}
