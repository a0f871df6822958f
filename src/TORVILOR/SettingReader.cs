
namespace TORVILOR
{
	/// <summary>
	/// Reads the game's setting asset.
	/// </summary>
	public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
	{
		protected override string AssetPath {
			get { return "ScriptableObjectAsssets/SettingAsset"; }
		}
	}
}
