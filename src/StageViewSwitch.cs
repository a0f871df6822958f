/*
 * Creates a bottom-right switch whose Friend button click is re-raised as the OnClickFriend event;
 * Awake wires the button.
 */
using UnityEngine;

public class StageViewSwitch : MonoBehaviour {

    protected UIButton mBtnFriend;

    public event ED_Void OnClickFriend;

    public static StageViewSwitch Generate() {
        return WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/StageViewSwitch" ,
                                         GameObject.Find("UI Root/Screen_BottomRight") , true).AddComponent<StageViewSwitch>();
    }

    private void Awake() {
        mBtnFriend = WJUtils.FindComponent<UIButton>(gameObject , "Friend");
        mBtnFriend.onClick.Add(new EventDelegate(this , "OnClickFriendBtn"));
    }

    private void OnClickFriendBtn() {
        // With no subscribers the click does nothing.
        if(OnClickFriend != null)
            OnClickFriend();
    }
}
