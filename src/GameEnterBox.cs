using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

/// <summary>
/// The mini-game box at the top of the island: one GameEnterBoxItem per GameTemplate key. It opens from
/// the princess's bubble and closes with its Close button; a tap on a game not open yet shakes the game
/// to play before it (itself when that one is not in the box).
/// </summary>
public class GameEnterBox : MonoBehaviour
{
    /// <summary>
    /// Set when a level gift brings a new dress; the dress-up game's icon then shows "New".
    /// </summary>
    public static bool sHasNewDress;

    protected GameObject mRoot;
    protected Dictionary<string, GameEnterBoxItem> mItems = new Dictionary<string, GameEnterBoxItem>();

    public static GameEnterBox Generate()
    {
        return WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/GameEnterBox", GameObject.Find("UI Root/Screen_Top"), true).AddComponent<GameEnterBox>();
    }

    void Awake()
    {
        mRoot = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "Root");
        WJUtils.FindComponent<UIButton>(gameObject, "Close").onClick.Add(new EventDelegate(this, "OnClickClose"));
        foreach (string key in GameTemplate.Dic().Keys)
        {
            GameEnterBoxItem item = GameEnterBoxItem.Generate(key, mRoot);
            item.name = key;
            item.transform.localPosition = new Vector3(-360 + 120 * mItems.Count, -100, 0);
            item.OnClickDisableItem += OnClickDisableItem;
            mItems.Add(key, item);
        }
        mRoot.SetActive(false);
    }

    public void Open(bool isOpen)
    {
        CancelInvoke("ShowItemsEffect");
        if (isOpen)
        {
            mRoot.SetActive(true);
            mRoot.transform.localScale = Vector3.zero;
            HOTween.To(mRoot.transform, 0.45f, "localScale", Vector3.one, false, EaseType.EaseOutBack, 0);
            // The items start once shown; their effects play when the box has popped up.
            Invoke("ShowItemsEffect", 0.45f);
        }
        else if (mRoot.activeSelf)
        {
            foreach (GameEnterBoxItem item in mItems.Values)
            {
                item.HideEffect();
            }
            mRoot.SetActive(false);
        }
    }

    public void DirtyItems()
    {
        foreach (GameEnterBoxItem item in mItems.Values)
        {
            item.Dirty();
        }
    }

    protected void ShowItemsEffect()
    {
        foreach (GameEnterBoxItem item in mItems.Values)
        {
            item.ShowEffect();
        }
    }

    protected void OnClickClose()
    {
        Open(false);
    }

    protected void OnClickDisableItem(string key)
    {
        GameEnterBoxItem preGame;
        if (!mItems.TryGetValue(GameTemplate.Tem(key).PreGame, out preGame))
        {
            preGame = mItems[key];
        }
        preGame.Shake();
    }
}
