/*=====================================
 * 名称：LockObject.cs
 * 描述：由锁定的GameObject(dirty主要用于dirty pony),包含多个锁定样式，触摸上锁和触摸解锁
 * ====================================*/

using System;
using UnityEngine;

/// <summary>
/// Uses a DragObject that cannot move purely as a touch source, and keeps its lock state from
/// purchase and get-free checks.
/// </summary>
public class LockObject : DirtyObject
{
    //真正的解锁由NotityStoreUnlocked而不是通过Trigger
    public enum State
    {
        /// <summary>
        /// WaitUnLock opens the store on trigger and WaitGetFree plays the reward video.
        /// </summary>
        Unlocked,
        WaitUnLock,
        WaitGetFree,
    }
    
    /// <summary>
    /// Touch fires on press; TouchUp fires on release when no drag moved.
    /// </summary>
    public enum TriggerMode
    {
        Touch,
        TouchUp,
    }
    
    public enum TriggerDirection
    {
        None,
        Left,
        Right,
        Up,
    }
    
    public Store.StoreType LockType = Store.StoreType.Item;
    public TriggerMode TMode = TriggerMode.Touch;
    public TriggerDirection TDirection;
    /// <summary>
    /// Swipe distance in NGUI units from the press point: with Left and 100, firing happens once x
    /// drops below -100.
    /// </summary>
    public float TForce = 100;
    /// <summary>
    /// When true, a get-free unlock for GetFreeKey counts as unlocked, and a ready video puts the
    /// lock into WaitGetFree.
    /// </summary>
    public bool NeedGetFree = true;
    public string GetFreeKey = string.Empty;
    public GameObject GetFreeObj; //视频按钮
    
    public GameObject LockObj; //锁图标
    public bool AutoDestroy; //对于dirtyobj，解锁掉之后不再使用
    /// <summary>
    /// When set, it replaces all store and video handling in Trigger.
    /// </summary>
    public ED_Void OnTrigger; //当锁打开时的触发器

    protected Vector2 mTouchPos = Vector2.zero;
    protected DragObject mDragObject;
    protected bool mIsMoved;
    protected State mCurState;
    /// <summary>
    /// True until the first Refresh, so an object already unlocked then is destroyed without
    /// particles.
    /// </summary>
    protected bool mIsFirstDo = true;
    
    void Start()
    {
        // The added DragObject's Awake gives it a collider if it has none.
        mDragObject = gameObject.AddComponent<DragObject>();
        mDragObject.CanDragMove = false;//不能拖到指定目标
        
        mDragObject.TouchEffectPositionBy = Vector3.zero;
        mDragObject.TouchEffectRotationBy = Vector3.zero;
        mDragObject.TouchEffectScaleBy = Vector3.one * 0.03f;//交互敏感性值
        
        // The handlers return true to take over from the DragObject's defaults.
        mDragObject.OnTouchBegin += OnTouchObjBegin;
        mDragObject.OnTouchEnd += OnTouchObjEnd;
        mDragObject.OnMoving += OnObjMoving;
        
        // Static events: OnDestroy removes these handlers again.
        Store.OnStorePurchasedCallback += OnNotifyPurchased;
        WJUtils.OnGetFreeRewardVideoClose += OnNotifyGetFreeVideoClose;
        
        // Dirty runs every 2 seconds after a 2 second delay, besides after purchases and video
        // closes.
        InvokeRepeating("Dirty", 2, 2);
    }

    void OnDestroy()
    {
        Store.OnStorePurchasedCallback -= OnNotifyPurchased;
        WJUtils.OnGetFreeRewardVideoClose -= OnNotifyGetFreeVideoClose;
    }

    protected void OnNotifyGetFreeVideoClose(string getFreeLockKey, int rewarded)
    {
        // The video arguments are ignored; the state is simply checked again.
        OnNotifyPurchased();
    }

    //notify购买结束
    protected void OnNotifyPurchased()
    {
        Dirty();

        // An inactive auto-destroy lock is removed once everything is purchased.
        if (AutoDestroy && !gameObject.activeInHierarchy && Common.IsInAppPurchased())
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    protected bool OnTouchObjBegin(DragObject sender)
    {
        // The press point is kept to measure swipe distance.
        mTouchPos = UICamera.currentTouch.pos;
        mIsMoved = false;

        if (TMode == TriggerMode.Touch)
        {
            // Removing focus clears the DragObject's touch id, so the release never reaches
            // OnTouchObjEnd; true skips the press effect.
            Trigger();
            sender.RemoveEventFocus();
            return true;
        }

        return false;
    }
    
    protected bool OnObjMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;
        
        // Screen pixels are converted with WJUtils.Pixel2Ngui before comparing with TForce; Up
        // uses positive y.
        if (TDirection != TriggerDirection.None)
        {
            //计算和初始触摸点
            Vector2 moveVector = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos - mTouchPos);
            if (TDirection == TriggerDirection.Left)
            {
                if (moveVector.x < -TForce)
                {
                    Trigger();
                    ReleaseScrollViewPress(); //松开上级ScrollView的press
                    // GoBack removes focus, so the swipe fires only once.
                    sender.GoBack();
                    return true;
                }
            }
            else if (TDirection == TriggerDirection.Right)
            {
                if (moveVector.x > TForce)
                {
                    Trigger();
                    ReleaseScrollViewPress();
                    sender.GoBack();
                    return true;
                }
            }
            else if (TDirection == TriggerDirection.Up)
            {
                if (moveVector.y > TForce)
                {
                    Trigger();
                    ReleaseScrollViewPress();
                    sender.GoBack();
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Fires only if nothing moved; false lets the DragObject tween back.
    /// </summary>
    protected bool OnTouchObjEnd(DragObject sender)
    {
        if (!mIsMoved)
        {
            Trigger();
        }

        return false;
    }

    protected void ReleaseScrollViewPress()
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (scrollView != null) 
        {
            // Ends the parent scroll view's press so it stops handling the swipe.
            scrollView.Press(false);
        }
    }

    /// <summary>
    /// OnTrigger takes priority, then the current state picks video or store.
    /// </summary>
    protected void Trigger()
    {
        if (OnTrigger != null)
        {
            OnTrigger();
            return;
        }
        
        if (mCurState == State.WaitGetFree)
        {
            WJUtils.PlayGetFreeRewardVideo(GetFreeKey, true);
            return;
        }
        
        //非法触发会激活商城（4个商店图标会被灰化）
        if (mCurState == State.WaitUnLock)
        {
            if (LockType == Store.StoreType.All)
            {
                Store.ShowMainStore();
            }
            else
            {
                 Store.ShowMiniStore(LockType);
            }
        }
    }

    /// <summary>
    /// Both icons are hidden first, then at most one is shown for the new state.
    /// </summary>
    protected override void Refresh()
    {
        base.Refresh();
        
        bool isUnlocked = false;

        //判断锁的具体类型
        switch (LockType)
        {
            case Store.StoreType.Pony:
                isUnlocked = Common.IsPonyPurchased();
                break;
            case Store.StoreType.Dress:
                isUnlocked = Common.IsDressPurchased();
                break;
            case Store.StoreType.Game:
                isUnlocked = Common.IsGamePurchased();
                break;
            case Store.StoreType.Item:
                isUnlocked = Common.IsItemPurchased();
                break;
            case Store.StoreType.All:
                isUnlocked = Common.IsInAppPurchased();
                break;
        }

        if (GetFreeObj)
        {
            GetFreeObj.SetActive(false);
        }

        if (LockObj)
        {
            LockObj.SetActive(false);
        }

        // A get-free unlock is checked only when no purchase unlocked the lock.
        if (!isUnlocked && NeedGetFree)
        {
            isUnlocked = WJUtils.IsGetFreeUnlocked(GetFreeKey);
        }
        
        if (isUnlocked)
        {
            if (!mIsFirstDo)
            {
                if (!Common.IsPlaySoundEffect("Common:027")) // 载入音效识别
                {
                    Common.PlaySoundEffect("Common:027");
                }

                ((ParticleSystem)Common.ShowParticles("Unlock", gameObject, 2f)).transform.parent = gameObject.transform.parent;
            }

            // Destroy takes effect at the end of the frame, so the state below is still set.
            UnityEngine.Object.Destroy(gameObject);
            mCurState = State.Unlocked;
        }
        else
        {
            // A ready video shows the get-free button; otherwise the lock icon is shown.
            if (NeedGetFree && WJUtils.IsGetFreeRewardVideoReady(true))
            {
                mCurState = State.WaitGetFree;
                if (GetFreeObj)
                {
                    GetFreeObj.SetActive(true);
                }
            }
            else
            {
                mCurState = State.WaitUnLock;
                if (LockObj)
                {
                    LockObj.SetActive(true);
                }
            }
        }

        mIsFirstDo = false;
    }
}
