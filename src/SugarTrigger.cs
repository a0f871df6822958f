/*
 * A gem variant whose payout grants pony experience instead of gems, with a level-up popup when
 * the experience crosses a level.
 */
using UnityEngine;

public class SugarTrigger : GemTrigger
{
    public static SugarTrigger Create(string key, GameObject parent, MainScene main, ED_Void onLeave)
    {
        return MainTrigger.Create<SugarTrigger>(key, parent, main, onLeave);
    }

    // 棒棒糖
    protected override void OnGetRewards()
    {
        OnGetExp();
    }

    protected void OnGetExp()
    {
        RewardsGetEffect.Show(3, gameObject, Main.PData.PonyInfoBox.GetPonyIconPos(), delegate(int EXP)
        {
            // The level is compared before and after adding Exp to detect a level-up. Only then
            // does the popup appear, and its gem reward flies from the pony to the gem icon.
            int oldLevel = Main.PData.MainPony.Level;
            Main.PData.MainPony.Exp += EXP;
            int newLevel = Main.PData.MainPony.Level;
            if (oldLevel != newLevel)
            {
                Main.PData.PonyInfoBox.ResetExp(true);
                LevelUpPopup.Popup(Main.PData.MainPony.Key, newLevel, delegate(int gem_count)
                {
                    RewardsGetEffect.Show(gem_count, Main.PData.MainPony.gameObject, Main.PData.PonyInfoBox.GetGemIconPos(), delegate(int GEM_COUNT)
                    {
                        Main.PData.PonyInfoBox.AddGem(GEM_COUNT, false);
                    }, RewardsGetEffect.RewardsType.Gem, -1);
                }, delegate(int BuildID)
                {
                    // The building callback only shakes the editor button; the dress callback does
                    // nothing.
                    Main.ShakeEditorBtn();
                }, delegate(int DressID)
                {
                });
            }
            else
            {
                Main.PData.PonyInfoBox.ResetExp(false);
            }
        }, RewardsGetEffect.RewardsType.Exp, -1);
    }
}
