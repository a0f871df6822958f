/*=====================================
 * 名称：DragObject.cs
 * 描述：允许用户拖拽的游戏物体，能把自己从一个地方拖到另一个地方，如果中途放手，则Goback
 *       这个类适合处理2D或者3D功能完全一样，但模型和动画不同的游戏物体
 *       按下之后会产生缩放位移旋转的特效
 *       效果由TouchEffectPositionBy，TouchEffectRotationBy, TouchEffectScaleBy指定
 * ====================================*/

using System;
using UnityEngine;
using Holoville.HOTween;

//===============================================================================
public class DragObject : MonoBehaviour
{
    /// <summary>
    /// Added to localPosition relative to the current value by the press effect, so an item resting
    /// at local (100, 50, 0) rises toward (100, 70, 0) over half of EffectDuration.
    /// </summary>
    public Vector3 TouchEffectPositionBy = new Vector3(0, 20, 0); //触摸道具的位移特效
    /// <summary>
    /// Added to localScale relative to the current scale on press, so a unit scale grows toward
    /// (1.1, 1.1, 1); the zero z keeps depth scale unchanged.
    /// </summary>
    public Vector3 TouchEffectScaleBy = new Vector3(0.1f, 0.1f, 0); //触摸道具的缩放特效
    /// <summary>
    /// Added to localRotation relative to the current rotation on press; GoBack later tweens the
    /// rotation back to the saved start rotation.
    /// </summary>
    public Vector3 TouchEffectRotationBy = new Vector3(0, 0, 15); //触摸道具的旋转特效
    /// <summary>
    /// Full length of GoBack and RemoveSelf; the press effect runs for half of it, so 0.3 gives a
    /// 0.15 second press effect.
    /// </summary>
    public float EffectDuration = 0.3f; //特效的运动时间
    /// <summary>
    /// Depth step that IncreaseZorder adds to every UIWidget in the hierarchy on press and removes
    /// when the return tween ends; 0 turns the depth change off.
    /// </summary>
    public int TouchIncreaseZorder = 1; //当触摸时是否提高Z轴，如果需要的话，就加上一定的偏移值
    /// <summary>
    /// When false, drags still raise OnMoving but OnNotifyDrag never moves the transform, and no 3D
    /// scale factor is computed on press or drag start.
    /// </summary>
    public bool CanDragMove = true; //能否被拖动，如果不能拖动，则说明这个工具只能放到指定的地方，点击不能拉回起始的地方
    public EaseType TouchEffectEaseType;  //触摸道具的缓动特效类型
    public bool NoTouchEffect; //没有Touch特效
    /// <summary>
    /// Plain data for other components; this class never reads it.
    /// </summary>
    public int Tag; //标签（不同的标签在某些情况下会触发不同的事件）， 取值100-900
    /// <summary>
    /// When true, drags move a target position that a 0.15 second tween chases instead of setting
    /// the transform directly, and on release the running tweens are killed without being
    /// completed.
    /// </summary>
    public bool IsSmoothMove; //移动时是平滑的, 有位置突变的问题
    public GameObject TagGo; //可以把Tag对象指定到1个TagGo上
    
    /// <summary>
    /// For touch begin, touch end and moving, a handler that returns true takes over and the
    /// default behaviour is skipped; the return values of move begin, move end, go back and click
    /// are ignored.
    /// </summary>
    public delegate bool EventTouchBegin(DragObject sender);
    public delegate bool EventTouchEnd(DragObject sender);
    public delegate bool EventMoveBegin(DragObject sender);
    public delegate bool EventMoveEnd(DragObject sender);
    public delegate bool EventMoving(DragObject sender, Vector2 delta);
    public delegate bool EventGoBack(DragObject sender);
    public delegate bool EventClick(DragObject sender);
    
    /// <summary>
    /// These are multicast events with a bool result, so with several handlers only the last
    /// handler's return value decides whether the default behaviour is skipped.
    /// </summary>
    public event EventTouchBegin OnTouchBegin;
    public event EventTouchEnd OnTouchEnd;
    public event EventMoveBegin OnMoveBegin;
    public event EventMoveEnd OnMoveEnd;
    public event EventMoving OnMoving;
    public event EventGoBack OnGoBack;
    public event EventClick OnClick;
    
    /// <summary>
    /// Local pose that GoBack tweens back to; OnPress overwrites all three start values with the
    /// live transform on every accepted press, so a value set earlier lasts only until the next
    /// press.
    /// </summary>
    public Vector3 StartPos
    {
        set { mStartPos = value; }
        get { return mStartPos; }
    }
    
    public Quaternion StartRotation
    {
        set { mStartRotation = value; }
        get { return mStartRotation; }
    }
    
    public Vector3 StartScale
    {
        set { mStartScale = value; }
        get { return mStartScale; }
    }
    
    protected Vector3 mStartPos;
    protected Quaternion mStartRotation;
    protected Vector3 mStartScale;
    /// <summary>
    /// int.MinValue means no touch owns the object; otherwise it holds the NGUI touch id that
    /// pressed it, and every drag callback carrying another id is ignored.
    /// </summary>
    protected int mTouchID;
    /// <summary>
    /// False from the start of a GoBack tween until OnToolGoback runs; while false, drag and drag
    /// end release focus instead of moving the object.
    /// </summary>
    protected bool mIsGobackEnd;
    // 用于运行期间保存实际的坐标
    protected Vector3 mRealPosition = Vector3.zero;
    // 用于3D场景可以拖动的物体，2D不能用
    protected Vector3 mDrag3DObjectLastPosInWorld;
    // 用于运行期间保存3D场景的缩放因子
    protected float mScaleFactor;

    //=================需要Mono特性，自定义Awake方法==================
    private void Awake()
    {
        // The object starts idle, owned by no touch and not returning.
        mIsGobackEnd = true;
        mTouchID = int.MinValue;

        //如果这个对象是NGUI下的，那么就添加widget collider
        //否则假定他是3d game object
        mStartPos = new Vector3(0f, 0f, 0f);
        mStartRotation = new Quaternion(0, 0, 0, 0);
        // These defaults only matter for a GoBack issued before the first press, because a press
        // replaces them with the live transform.
        mStartScale = new Vector3(1f, 1f, 1f);

        //如果找到了UIRoot，那么就认为是NGUI的
        if (NGUITools.FindInParents<UIRoot>(base.transform.parent))
        {
            // A collider placed on the object by hand is kept; one is added only when none exists.
            if (gameObject.GetComponent<Collider>() == null) 
            {
                NGUITools.AddWidgetCollider(gameObject);
            }
        }
        else
        {
            //如果没有collider，则加一个mesh collider
            if (gameObject.GetComponent<Collider>() == null) 
            {
                // The added mesh collider is a trigger, so it does not collide physically.
                MeshCollider c = gameObject.AddComponent<MeshCollider>();
                c.isTrigger = true;
            }
        }
        
        // Called last, so a subclass sees the collider and the reset state.
        SuperAwake();
    }
    //一个typerover context编码习惯，如果成员要求能够ovrride，且实现了protected，那最好声明一个相关的辅助方法，类似Java中的override方法
    protected virtual void SuperAwake()
    {
    }
    
    /// <summary>
    /// Runs as the OnComplete callback of the GoBack tween: it removes the depth added on press,
    /// reopens dragging and then raises OnGoBack.
    /// </summary>
    protected void OnToolGoback()
    {
        //减弱Z轴
        IncreaseZorder(gameObject, false);

        //回退完成
        mIsGobackEnd = true;

        OnNotifyGoBack();
    }
    
    //=================NGUI事件回调方法==================
    private void OnPress(bool isPressed)
    {
        //如果按压，或者放掉，则应该重置mIsGobackStateEnd，恢复用户交互
        if (!enabled)
        {
            // Releasing focus here also resets mTouchID, so a later enable starts with no owning
            // touch.
            RemoveEventFocus();
            return;
        }
        
        //如果已经touch过了，则不能再touch，如果不相同的info，也不行
        if (mTouchID == int.MinValue && isPressed)
        {
            // 记录当前的touchID
            mTouchID = UICamera.currentTouchID;

            //如果有HOTween作用在这个物体上，则停止动作
            HOTween.Complete(gameObject.transform);
            // Completing before killing snaps any running return or effect tween to its end, so
            // the pose saved next is a resting pose rather than a mid-tween one.
            HOTween.Kill(gameObject.transform);
            
            //保存当前变换信息
            SaveCurrentTransform();
            
            //增加Z轴
            IncreaseZorder(gameObject, true);
            
            // Only the first press is accepted; a second finger pressing while one already owns
            // the object fails the int.MinValue test and is dropped.
            OnNotityPress(isPressed);
        }
        //仅仅检测touch id以正确处理移动端的多点触控
        //如果不相同，则说明是其他手指，不过，恩，不知道怎么触发的，如果是意外出来的事件，则直接忽略
        else if (mTouchID == UICamera.currentTouchID && !isPressed)
        {
            // Release of the owning touch: the release notice normally starts GoBack, which
            // already clears the touch id; resetting it afterwards covers an OnTouchEnd handler
            // that returned true and skipped GoBack.
            OnNotityPress(isPressed);
            OnNotifyClick();
            mTouchID = int.MinValue;
        }
    }
    
    private void OnDragStart()
    {
        //如果touchinfo变了，或者不能拖动，或者正在回退
        if (mTouchID != UICamera.currentTouchID)
        {
            // Drag events from any touch other than the one that pressed the object are ignored.
            return;
        }
        
        if (!enabled)
        {
            RemoveEventFocus();
            return;
        }
        
        // Starting a drag completes and kills the press effect, so deltas are applied on top of
        // its final pose; mid-return, nothing is started.
        if (mIsGobackEnd)
        {
            //如果有HOTween作用在这个物体上，则停止动作
            HOTween.Complete(gameObject.transform);
            HOTween.Kill(gameObject.transform);
            OnNotifyDragStart();
        }
    }
    
    private void OnDrag(Vector2 delta)
    {
        //如果touchinfo变了，或者不能拖动，或者正在回退
        if (mTouchID != UICamera.currentTouchID)
        {
            return;
        }

        if (!enabled || !mIsGobackEnd)
        {
            RemoveEventFocus();
            return;
        }

        UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(transform.parent);
		//需要把ScreenPixel坐标转换到Ngui坐标系，由于只是包含了比例的转换所以不需要除以2
		if (null != uiRoot) 
		{
			// Screen-pixel deltas are scaled into NGUI units, so with an adjustment of 2 a 10
			// pixel move becomes 20 units.
			OnNotifyDrag(delta * uiRoot.pixelSizeAdjustment);
		} 
		else 
		{
			uiRoot = NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject);
			// For a 3D object the UI root is looked up from the NGUI camera only to scale the
			// delta; the 3D branch of OnNotifyDrag moves by raycast and uses the delta only to
			// pass it to OnMoving.
			OnNotifyDrag(delta * uiRoot.pixelSizeAdjustment, false);
		}
    }
    
    private void OnDragEnd()
    {
        //如果touchinfo变了，或者不能拖动，或者正在回退
        if (mTouchID != UICamera.currentTouchID)
        {
            return;
        }

        if (!enabled || !mIsGobackEnd)
        {
            RemoveEventFocus();
            return;
        }

        OnNotifyDragEnd();
    }
    
    protected virtual void OnNotityPress(bool isPressed)
    {
        //如果Press，则先开启缩放效果
        if (isPressed)
        {
            //如果是3D场景，那么计算排斥因子以供键鼠驱动物体移动时正常运作
            if (CanDragMove && NGUITools.FindInParents<UIRoot>(transform.parent) == null)
            {
                // Also records the first hit point as the drag reference in
                // mDrag3DObjectLastPosInWorld.
                mScaleFactor = CalcGameObjectScaleFactorIn3D();
            }
            
            // OnPress has already saved the pose and raised depth before this point, so a handler
            // returning true skips only the visual effect.
            if (OnTouchBegin != null && OnTouchBegin(this))
            {
                return;
            }
            
            //触发外部事件
            if (!NoTouchEffect)
            {
                //启动特效
                DoTouchToolEffect();
            }
        }
        else
        {
            // A handler returning true leaves the object where it was dropped, with its depth
            // still raised.
            if (OnTouchEnd != null && OnTouchEnd(this))
            {
                return;
            }
            
            //特效回退
            if (!IsSmoothMove)
            {
                // In smooth mode the chasing tween is killed where it stands, so the return starts
                // from the current spot rather than from the last drag target.
                HOTween.Complete(gameObject.transform);
            }
            HOTween.Kill(gameObject.transform);
            GoBack(true);
        }
    }
    
    protected virtual void OnNotifyDragStart()
    {
        //是否不是NGUI的坐标系统
        bool is3DGameObject = (NGUITools.FindInParents<UIRoot>(transform.parent) == null);
        
        //如果是3D场景，那么计算排斥因子以供键鼠驱动物体移动时正常运作
        if (is3DGameObject && CanDragMove)
        {
            // Recomputed at drag start, so 3D movement is measured from where the drag begins
            // rather than from the press point.
            mScaleFactor = CalcGameObjectScaleFactorIn3D();
        }
        
        if (OnMoveBegin != null)
        {
            OnMoveBegin(this);
        }

        if (IsSmoothMove)
        {
            // Seeds the target from world position for 3D and local position for NGUI, the same
            // property each branch of OnNotifyDrag tweens.
            mRealPosition = (is3DGameObject) ? gameObject.transform.position : gameObject.transform.localPosition;
        }
    }
    
    protected virtual void OnNotifyDrag(Vector2 delta, bool is2D = true)
    {
        // OnMoving runs before any movement; returning true blocks the move for that frame.
        if (OnMoving == null || !OnMoving(this, delta))
        {
            if (!CanDragMove)
            {
                return;
            }
            
            if (is2D)
            {
                if (IsSmoothMove)
                {
                    // The target accumulates every delta, so three quick 10 unit moves put the
                    // target 30 units away even if the tween has covered only part of it.
                    mRealPosition += ((Vector3) delta);
                    // Kills the earlier move tween, so only one drives the position.
                    HOTween.Kill(transform);
                    HOTween.To(transform, 0.15f, "localPosition", mRealPosition);
                }
                else
                {
                    transform.localPosition += ((Vector3) delta);
                }
            }
            else
            {
                bool isHit;
                Vector3 currentPosInWorld = CalculateTouchPointInWorld(out isHit);
                
                // On a miss the frame is dropped and the reference is not updated, so the next hit
                // measures from the last successful hit.
                if (isHit)
                {
                    //移动
                    if (IsSmoothMove)
                    {
                        // World movement is the change in hit point times mScaleFactor: a hit
                        // point moving 2 units with a factor of 0.5 moves the object 1 unit.
                        mRealPosition += (currentPosInWorld - mDrag3DObjectLastPosInWorld) * mScaleFactor;
                        mDrag3DObjectLastPosInWorld = currentPosInWorld;
                        HOTween.Kill(transform);
                        HOTween.To(transform, 0.15f, "position", mRealPosition);
                    }
                    else
                    {
                        transform.position += (currentPosInWorld - mDrag3DObjectLastPosInWorld) * mScaleFactor;
                        mDrag3DObjectLastPosInWorld = currentPosInWorld;
                    }
                }
            }
        }
    }
    
    protected virtual void OnNotifyDragEnd()
    {
        if (OnMoveEnd != null)
        {
            OnMoveEnd(this);
        }
    }

    protected virtual void OnNotifyClick()
    {
        // The click is raised only if the release point still lies on the object, tested with the
        // NGUI camera for UI objects and Camera.main for 3D ones.
        UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(transform.parent);
		//需要把ScreenPixel坐标转换到Ngui坐标系，由于只是包含了比例的转换所以不需要除以2
		//判断是否点击在物体上
		if (null != uiRoot) 
		{
			//2D使用NGUI的相机
			if (!WJUtils.IsScreenPointHitGameObject(UICamera.currentTouch.pos, gameObject, UICamera.mainCamera, true))
            {
				return;
			}
		} 
		else 
		{
			//3D不存在适配问题
			if (!WJUtils.IsScreenPointHitGameObject(UICamera.currentTouch.pos, gameObject,Camera.main, true))
			{
				return;
			}
			
		}
        
        if (OnClick != null)
        {
            OnClick(this);
        }
    }

    protected virtual void OnNotifyGoBack()
    {
        if (OnGoBack != null)
        {
            OnGoBack(this);
        }
    }
    //=================Gui对象常用操作==================
    //设置运行期间保存实际的坐标
    public void SetRealPos(Vector3 pos)
    {
        mRealPosition = pos;
    }

    //让自己回退到原始状态，并且从事件焦点中将自己被移除
    public void GoBack(bool isRemoveEf = true)
    {
        // Uses EffectDuration with no delay.
        GoBack(EffectDuration, 0, isRemoveEf);
    }
    
    public void GoBack(float duration, float delay, bool isRemoveEf = true)
    {
        // Restores local position, rotation and scale to the saved start values, then runs
        // OnToolGoback.
        TweenParms parms = new TweenParms();
        parms.Prop("localPosition", mStartPos);
        parms.Prop("localRotation", mStartRotation);
        parms.Prop("localScale", mStartScale);
        parms.OnComplete(OnToolGoback);
        parms.Delay(delay);

        // Finishing and removing earlier tweens first keeps two tweens from driving the same
        // properties.
        HOTween.Complete(gameObject.transform);
        HOTween.Kill(gameObject.transform);
        HOTween.To(gameObject.transform, duration, parms);
        // Dragging stays blocked until the tween completes; with a delay this spans delay plus
        // duration.
        mIsGobackEnd = false;
        
        //移除事件
        if (isRemoveEf)
        {
            // Passing false keeps the touch focus and the owning touch id.
            RemoveEventFocus();
        }
    }
    
    //让自己离开原始位置（执行一个Q趣移动动作），然后销毁
    public void RemoveSelf(Vector3 offset)
    {
        //释放touch
        RemoveEventFocus();
        // Once disabled, every NGUI callback releases focus and returns, so the object stops
        // reacting while it leaves.
        enabled = false;
        
        //执行特效
        TweenParms parms = new TweenParms();
        parms.Prop("localPosition", gameObject.transform.localPosition + offset);
        parms.Ease(EaseType.Linear);
        // Move, fade and Destroy all use EffectDuration, so the object is destroyed as the linear
        // move ends.
        HOTween.To(gameObject.transform, EffectDuration, parms);
        
        //渐隐掉自己
        WJNGUITools.FadeOutChildren(this.gameObject, EffectDuration, false, true);
        
        //销毁自己
        UnityEngine.Object.Destroy(gameObject, EffectDuration);
    }
    
    //让自己离开原始位置（执行一个Q趣移动动作），然后销毁
    public void RemoveSelf()
    {
        // Zero offset: the object fades and is destroyed in place.
        RemoveSelf(Vector3.zero);
    }
    
    public void OccupyEventFocus()
    {
        if (UICamera.currentTouch != null)
        {
            // OnPress(true) makes the current touch the owner, then the touch record is rewritten
            // so NGUI routes the following drag and release to this object; zeroed deltas make the
            // drag start fresh.
            OnPress(true);
            UICamera.currentTouch.totalDelta = Vector2.zero;
            UICamera.currentTouch.delta = Vector2.zero;
            UICamera.currentTouch.dragStarted = false;
            UICamera.currentTouch.touchBegan = false;
            UICamera.currentTouch.pressStarted = true;
            UICamera.currentTouch.pressed = gameObject;
            UICamera.currentTouch.dragged = gameObject;
            UICamera.currentTouch.current = gameObject;
            UICamera.currentTouch.last = gameObject;
        }
    }

    //mouse只响应NonMouse传送过来的ID
    public void OccupyEventFocus(int touchID)
    {
        // The id is set before OnPress so that it records this touch; it stays set even when
        // GetTouch returns null.
        UICamera.currentTouchID = touchID;
        UICamera.MouseOrTouch touch = UICamera.GetTouch(touchID); //最后一个手指ID值
        if (touch != null)
        {
            OnPress(true);
            touch.totalDelta = Vector2.zero;
            touch.delta = Vector2.zero;
            touch.dragStarted = false;
            touch.touchBegan = false;
            touch.pressStarted = true;
            touch.pressed = gameObject;
            touch.dragged = gameObject;
            touch.current = gameObject;
            touch.last = gameObject;
        }
    }
    
    /// <summary>
    /// Falls back to the stored id when there is no current touch, clears the touch's targets so
    /// NGUI stops sending it events, and returns the previous owner id, or int.MinValue when none;
    /// that id can be passed to OccupyEventFocus(int).
    /// </summary>
    public int RemoveEventFocus()
    {
        UICamera.MouseOrTouch touch = UICamera.currentTouch;
        if (touch == null && mTouchID != int.MinValue)
        {
            touch = UICamera.GetTouch(mTouchID);
        }
        
        if (touch != null)
        {
            touch.dragStarted = false;
            touch.pressed = null;
            touch.dragged = null;
            touch.current = null;
        }
        
        int targetedID = mTouchID;
        mTouchID = int.MinValue;
        
        return targetedID;
    }
    
    /// <summary>
    /// Saves local values, the same properties GoBack tweens.
    /// </summary>
    public void SaveCurrentTransform()
    {
        mStartPos = gameObject.transform.localPosition;
        mStartRotation = gameObject.transform.localRotation;
        mStartScale = gameObject.transform.localScale;
    }
    
    /// <summary>
    /// Values set here are replaced by the live pose at the next accepted press.
    /// </summary>
    public void SetStartTransform(Vector3 startPos, Quaternion startRotation, Vector3 startScale)
    {
        mStartPos = startPos;
        mStartRotation = startRotation;
        mStartScale = startScale;
    }
    
    //增减z轴，使自己处于最上层
    public void IncreaseZorder(GameObject go, bool isPositive)
    {
        // Walks the whole hierarchy and shifts every UIWidget depth by the same step: with a step
        // of 1, widgets at 5 and 6 become 6 and 7, and the false call restores them.
        if (TouchIncreaseZorder == 0)
        {
            return;
        }
        
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null)
        {
            w.depth += isPositive ? TouchIncreaseZorder : (-TouchIncreaseZorder);
        }
        
        for (int i = 0; i < go.transform.childCount; ++i)
        {
            IncreaseZorder(go.transform.GetChild(i).gameObject, isPositive);
        }
    }
    
    //=================查询==================
    public bool IsGoback()
    {
        // True while idle or after a return finished; false only while a GoBack tween is pending
        // or running.
        return mIsGobackEnd;
    }
    
    //计算抹的位置
    public Vector3 CalcHitPosInWorld()
    {
        // Uses Camera.main for 3D objects and the NGUI camera for UI; returns the point of the hit
        // that Physics.Raycast reports, or Vector3.zero when nothing is hit.
        Camera cam;
        bool is3DGameObject = (NGUITools.FindInParents<UIRoot>(transform.parent) == null);
        cam = (is3DGameObject) ? Camera.main : UICamera.mainCamera;
        
        Ray ray = cam.ScreenPointToRay(UICamera.currentTouch.pos);
        RaycastHit hit;
        
        Vector3 ret = Vector3.zero;
        
        if (Physics.Raycast(ray, out hit))
        {
            ret = hit.point;
        }
        
        return ret;
    }
   
    //=================辅助方法==================
    //用在3D场景中，根据物体到点击点和屏幕中心(相机位置)的距离的比值，来计算物体的缩放因子， 保证物体移动时跟随相机移动
    protected float CalcGameObjectScaleFactorIn3D()
    {
        // Factor is camera-to-object distance over camera-to-hit distance, capped at 1: an object
        // 5 units away with a hit 10 away gives 0.5, one 12 away gives 1; a miss gives 0.
        bool isHit;
        
        mDrag3DObjectLastPosInWorld = CalculateTouchPointInWorld(out isHit);
        
        float factor = 0;

        if (isHit)
        {
            //计算缩放因子
            Vector3 camPos = Camera.main.gameObject.transform.position;
            factor = (gameObject.transform.position - camPos).magnitude / (camPos - mDrag3DObjectLastPosInWorld).magnitude;
            factor = Mathf.Min(1f, factor);
        }
        
        return factor;
    }
    
    //触摸道具时，动态的显示缩放或移动特效
    protected void DoTouchToolEffect()
    {
        // Relative tweens over half of EffectDuration; nothing here reverses them, GoBack restores
        // the saved start pose.
        TweenParms parms = new TweenParms();
        parms.Prop("localPosition", TouchEffectPositionBy, true);
        parms.Prop("localRotation", TouchEffectRotationBy, true);
        parms.Prop("localScale", TouchEffectScaleBy, true);
        parms.Ease(TouchEffectEaseType);
        
        HOTween.To(gameObject.transform, EffectDuration / 2f, parms);
    }

    //计算物体在世界中的坐标值
    protected Vector3 CalculateTouchPointInWorld(out bool isHit)
    {   
        // Casts from Camera.main through the current touch and keeps only hits on other objects
        // named or layered DragObjectCollider; if that layer name is not defined, NameToLayer
        // gives -1, so only the name test can match.
        Vector3 ret = Vector3.zero;
        Camera cam;
        
        //计算出物体在世界的坐标
        cam = Camera.main;
        //获取触摸点坐标
        Ray ray = cam.ScreenPointToRay(UICamera.currentTouch.pos);

        #region 方案3:射线检测碰撞，循环检测碰撞
        RaycastHit[] hits;
        hits = Physics.RaycastAll(ray);
        isHit = false;
        //cam检测层，如果该玩偶在此层，则选择不碰撞
        for (int i = 0; i < hits.Length; i++)
        {
            RaycastHit hit = hits[i];
            //根据名字或layer进行判断
            if (hit.transform.gameObject != this.gameObject)
            {
                if (hit.transform.gameObject.name == "DragObjectCollider" || hit.transform.gameObject.layer == LayerMask.NameToLayer("DragObjectCollider"))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.blue, 1);
                    // 判断多次碰撞距离，取最近的坐标
                    if (isHit)
                    {
                        // RaycastAll returns hits in no set order, so the hit closest to the
                        // camera position is kept by comparing distances.
                        if ((Camera.main.transform.position - hit.point).magnitude < (Camera.main.transform.position - ret).magnitude)
                        {
                            ret = hit.point;
                        }
                    }
                    else
                    {
                        ret = hit.point;
                    }
                    isHit = true;
                }
            }
        }
        #endregion
        Debug.DrawLine(ray.origin,ret, Color.red,1);
        return ret;
    }
}
