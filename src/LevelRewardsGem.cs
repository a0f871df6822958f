/*
 * A level reward tile for gems. Generate creates it and sets the count, level and open state.
 * Start runs later, finds the child widgets and shows either the opened box with the Get mark, or
 * the closed box with the level badge and the UnOpen mark.
 */
using UnityEngine;

public class LevelRewardsGem : MonoBehaviour
{
	public int GemCount = 0;
	public int Level = 0;
	public bool IsOpen = false;
	
	#region object method
	public static LevelRewardsGem Generate(
		GameObject parent, int count, int level, bool isOpen)
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			"UI/Game/Prefabs/Main/LevelGiftCoin", parent);
		
		LevelRewardsGem item = prefab.AddComponent<LevelRewardsGem>();
		item.GemCount = count;
		item.Level = level;
		item.IsOpen = isOpen;		
		
		return item;
	}
	
	protected UISprite mGetIcon;
	protected UISprite mUnOpenIcon;
	protected UISprite mLevelBox;
	protected UILabel mLevelNum;
	protected UILabel mGemCount;
	protected UISprite mGemBoxOpenedIcon;
	protected UISprite mGemBoxClosedIcon;

	void Start()
	{
		mGetIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "Get");
		mUnOpenIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "UnOpen");
		mLevelBox = WJUtils.FindComponent<UISprite>(this.gameObject, "Level");
		mLevelNum = WJUtils.FindComponent<UILabel>(this.gameObject, "LevelLab");
		mGemCount = WJUtils.FindComponent<UILabel>(this.gameObject, "GemCount");
		mGemBoxOpenedIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "CoinBox_Open");
		mGemBoxClosedIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "CoinBox_Close");
		
		// IsOpen switches the two sets of widgets in opposite directions, so exactly one box
		// sprite is visible.
		mGemBoxClosedIcon.gameObject.SetActive(!IsOpen );
		mGemBoxOpenedIcon.gameObject.SetActive(IsOpen);
		mLevelBox.gameObject.SetActive(!IsOpen);
		mUnOpenIcon.gameObject.SetActive(!IsOpen);
		mGetIcon.gameObject.SetActive(IsOpen);

		mGemCount.text = GemCount.ToString();			
		// Level 3 shows as "Lv.3".
		mLevelNum.text = "Lv." + Level.ToString();		
	}		
	#endregion
}
