/*
 * A level reward tile for a building or a dress. Generate picks the prefab by type and stores the
 * key, type, level and open state. Start runs later, sets the icon from the matching template, and
 * shows the Get mark when open, or the UnOpen mark and level badge when not.
 */
using UnityEngine;

public class LevelRewardsItem : MonoBehaviour
{	
	public int ItemKey = 0;
	public enum ItemType
	{
		Building,
		Dress
	}
	public ItemType Type = ItemType.Building;
	public int Level = 0;
	public bool IsOpen = false;
	
	#region object method
	public static LevelRewardsItem Generate(
		GameObject parent, int itemKey, ItemType type, int level, bool isOpen)
	{
		GameObject prefab = WJUtils.InstantiatePrefab(
			type == ItemType.Building? "UI/Game/Prefabs/Main/LevelGiftBuilding": "UI/Game/Prefabs/Main/LevelGiftDress", parent);
		
		LevelRewardsItem item = prefab.AddComponent<LevelRewardsItem>();
		
		item.ItemKey = itemKey;
		item.Type = type;
		item.Level = level;
		item.IsOpen = isOpen;
		
		return item;
	}
	
	protected UISprite mGetIcon;
	protected UISprite mUnOpenIcon;
	protected UISprite mLevelBox;
	protected UILabel mLevelNum;
	protected UISprite mIcon;
		
	void Start()
	{
		mGetIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "Get");
		mUnOpenIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "UnOpen");
		mLevelBox = WJUtils.FindComponent<UISprite>(this.gameObject, "Level");
		mLevelNum = WJUtils.FindComponent<UILabel>(this.gameObject, "LevelLab");
		mIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "Icon");
		
		if (Type == ItemType.Building)
		{
			// Templates are looked up by the key's decimal string, so key 12 reads template "12".
			BuildingTemplate tmpl = BuildingTemplate.Tem(ItemKey.ToString());
			mIcon.spriteName = tmpl.Icon;
		}
		else
		{
			DressupTemplate tmpl = DressupTemplate.Tem(ItemKey.ToString());
			mIcon.spriteName = tmpl.Icon;
		}
		
		mUnOpenIcon.gameObject.SetActive(!IsOpen);
		mGetIcon.gameObject.SetActive(IsOpen);
		mLevelBox.gameObject.SetActive(!IsOpen);
		
		mLevelNum.text = "Lv." + Level.ToString();		
	}		
	#endregion
}
