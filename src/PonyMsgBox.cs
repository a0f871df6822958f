/*
 * Shows a popup message under the UI root with a pony icon, a text and a close button. Popup sets
 * PonyKey and Description right after creating the box, and SuperStart reads them later to fill
 * the icon and the label.
 */
using UnityEngine;

public class PonyMsgBox : PopupBoxBase {
    public static void Popup(int ponyKey, string description) {
        PonyMsgBox pb = WJUtils.InstantiatePrefab("UI/Game/Prefabs/PonyMsgBox", GameObject.Find("UI Root"), true).AddComponent<PonyMsgBox>();
        pb.Description = description;
        pb.PonyKey = ponyKey;
        pb.Show(null, PopupMode.ScaleOutbackWithAlpha);
    }

    protected UILabel mLabel;
    protected UIButton mCloseBtn;
    protected UISprite mIcon;

    public int PonyKey = 1001;//is consistent by Key of PonyTemplate.
    public string Description = string.Empty;
    // Use this for initialization
    protected override void SuperStart () {
        base.SuperStart();
        mCloseBtn = WJUtils.FindComponent<UIButton>(gameObject, "Close");
        mCloseBtn.onClick.Add(new EventDelegate(this, "OnClickClose"));
        mIcon = WJUtils.FindComponent<UISprite>(gameObject, "PonyIcon");
        mLabel = WJUtils.FindComponent<UILabel>(gameObject, "DressDescription");
        // A key of -1 hides the icon instead of looking it up in PonyTemplate.
        if (PonyKey == -1) {
            mIcon.gameObject.SetActive(false);
        } else {
            mIcon.spriteName = PonyTemplate.Tem(PonyKey.ToString()).Icon1;
        }

        mLabel.text = Description;
    }
    void OnClickClose() {
        Hide(null, true);
    }
}
