using UnityEngine;


public class BuildUnitsScriptObject : ScriptableObject
{
    public string Owner = string.Empty;
    public string OwnerEn = string.Empty;
    public string BuildUnits = string.Empty;
    public string StoreKey = string.Empty;

    private static int mIndex = 0;
    private static int mMaxMapCount = 100;

    /// <summary>
    /// Loads the next asset numbered 1 to 100, skipping gaps. The index is static, so calls cycle
    /// through the set. After 100 it goes back to 1; if none exist, the loop ends and null is
    /// returned.
    /// </summary>
    public static BuildUnitsScriptObject GetNextBuildUnits()
    {
        BuildUnitsScriptObject bus = null;
        for (int i = 0; i < mMaxMapCount; i++)
        {
            mIndex = mIndex % mMaxMapCount + 1;
            bus = Resources.Load<BuildUnitsScriptObject>("ScriptableObjectAsssets/BuildUnitsAsset_" + mIndex);
            if (bus == null)
            {
                if (mIndex >= mMaxMapCount)
                {
                    mIndex = 0;
                }
            }
            else
            {
                break;
            }
        }
        return bus;
    }
}
