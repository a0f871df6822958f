/*
 * Creates a tip panel from a named prefab under the P006 folder, parents it to the centre screen
 * anchor and attaches this component. Init must run afterwards to bind mBtnClose to the child
 * named Close, because nothing else here sets it.
 */
using UnityEngine;


public class P006TipPanel : PopupBoxBase {
    public UIButton mBtnClose;

    public P006TipPanel()
    {
    }

    public static P006TipPanel Generate(string name)
    {
        string path = "UI/Game/Prefabs/P006/" + name;
        GameObject obj = WJUtils.InstantiatePrefab(path, GameObject.Find("UI Root/Screen_Center"), true);
        return obj.AddComponent<P006TipPanel>();
    }

    protected override void SuperAwake()
    {
        base.SuperAwake();
    }

    public void Init()
    {
        GameObject obj = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Close");
        mBtnClose = obj.GetComponent<UIButton>();
    }

    private void Update()
    {
    }
}
