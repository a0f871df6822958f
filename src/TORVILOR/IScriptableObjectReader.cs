using UnityEngine;

namespace TORVILOR
{
	/// <summary>
	/// Loads a ScriptableObject asset from Resources on first use and keeps it for the process;
	/// TReader names where the asset lies.
	/// </summary>
	public abstract class IScriptableObjectReader<TReader, TAsset>
		where TReader : IScriptableObjectReader<TReader, TAsset>, new()
		where TAsset : UnityEngine.ScriptableObject
	{
		protected static TAsset msAsset;

		public static TAsset ScriptableObject {
			get {
				if (msAsset == null) {
					msAsset = Resources.Load<TAsset>(new TReader().AssetPath);
				}
				return msAsset;
			}
		}

		/// <summary>
		/// Path of the asset under Resources.
		/// </summary>
		protected abstract string AssetPath { get; }
	}
}
