/*
 * Pulls a Rigidbody toward the point under the pointer with a spring-like force, so a physics
 * object can be dragged in 3D and still collide with the scene. A press from the UICamera touch
 * callbacks first saves the body's drag, angular drag, gravity and (optionally) collider material,
 * then applies the drag settings. It also fixes a force anchor on the body and a depth along the
 * view ray. Drag callbacks only record the screen position; each FixedUpdate turns it into a world
 * target and pushes the anchor toward it. Release, or RemoveFoucs, restores the saved state and
 * frees the touch ID for another touch.
 */
using UnityEngine;

/// <summary>
/// 此脚本会利用Physics原理让具有Rigidbody3D物理状态的GameObject跟随鼠标在空间中移动
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class LBDragRigidBody : MonoBehaviour {
    /// <summary>
    /// Subscribers receive the dragged component: OnTouchBegin fires on press, OnTouchEnd on
    /// release, OnMoving on each pointer move, and OnDragging once per physics step while a drag is
    /// active.
    /// </summary>
    public delegate void EventDragRigidBody(LBDragRigidBody sender);
    public event EventDragRigidBody OnTouchBegin;
    public event EventDragRigidBody OnTouchEnd;
    public event EventDragRigidBody OnMoving;
    public event EventDragRigidBody OnDragging;

    /// <summary>
    /// 由于物理碰撞器会放大拖动过程中所产生的抖动，所以场景中的所有拖动物体都应该使用同一个材质
    /// </summary>
    private static PhysicMaterial mAntiShakeMaterial = null;
    
    /// <summary>
    /// 拖动阻尼
    /// Physics.DragMode官方建议为5到10；本脚本中，激活时会将物体的DragMode设定至此
    /// </summary>
    public float Drag = 10;
    /// <summary>
    /// 角阻尼
    /// Physics.DragMode官方建议为3到4；本脚本中，激活时会将物体的AngularDragMode设定至此
    /// </summary>
    public float AngularDrag = 3;
    /// <summary>
    /// 是否激活重力
    /// </summary>
    public bool UseGravity = false;
    /// <summary>
    /// 锚点是否位于物体中心；该参数决定拖动时是力的作用点位于何处
    /// </summary>
    public bool IsCenter = true;
    /// <summary>
    /// 如果当前的锚点选为物体的中心时，该参数表示是物理中心还是物体在场景中的位置
    /// </summary>
    public bool IsMassCenter = true;
    /// <summary>
    /// 牵引值；IsCenter为true时，该参数为向量的模；IsCenter为false时，
    /// 该参数为向量在鼠标方向 A上的投影
    /// 参数A=Spring * [目标位置]/([目标位置] - [物体中心位置])
    /// </summary>
    public float Spring = 1;
    /// <summary>
    /// 是否开启角速度改变牵引力
    /// </summary>
    public bool OpenAngularLimit = false;
    /// <summary>
    /// 角速度对牵引力的影响半径
    /// </summary>
    public float AngularLimitRadius = 0.1f;
    /// <summary>
    /// 牵引力减速阻尼
    /// </summary>
    public float AngularDamping = 15;
    /// <summary>
    /// 拖动时各方向上的缩放值
    /// </summary>
    public Vector3 MoveScale = Vector3.one;
    /// <summary>
    /// 索引
    /// </summary>
    public int Tag = 0;
    /// <summary>
    /// 力的计算方式
    /// </summary>
    public ForceMode DragForceMode = ForceMode.Impulse;
    /// <summary>
    /// 设定拖动目标点到视线平面的距离，单位为世界坐标
    /// </summary>
    public float ApproachDistance = 0f;
    /// <summary>
    /// 是否拖动过程中引发抖动问题
    /// 该参数开启时，一旦拖动，PhysicMaterial会临时改变为0阻力的PhysicMaterial
    /// </summary>
    public bool IsOpenAntiShake = false;

    /// <summary>
    /// 上一次Rigidbody的拖动阻尼
    /// </summary>
    protected float mOldDrag = 0;
    /// <summary>
    /// 上一次Rigidbody是否激活重力
    /// </summary>
    protected bool mOldUseGravity = false;
    /// <summary>
    /// 上一次的角阻尼值
    /// </summary>
    protected float mOldAngularDrag = 0;
    /// <summary>
    /// 在开启防Shake后，会保存原物体的PhysicMaterial
    /// </summary>
    protected PhysicMaterial mOldPhysicMaterial;

    /// <summary>
    /// Set on press and cleared on release or RemoveFoucs; FixedUpdate applies force only while it
    /// is true, and RemoveFoucs restores the saved rigidbody state only when it is true.
    /// </summary>
    protected bool mIsDragging = false;
    /// <summary>
    /// int.MinValue means no touch owns the object; otherwise it holds the ID of the touch that
    /// pressed it, and presses or releases from any other ID are ignored.
    /// </summary>
    protected int mCurrentTouchID = int.MinValue;
    /// <summary>
    /// 拖动的力的作用点（游戏物体局部坐标系下）
    /// </summary>
    protected Vector3 mForceAnchorLocal = Vector3.zero;
    /// <summary>
    /// 目标点（世界坐标）
    /// </summary>
    protected Vector3 mTargetPointWorld = Vector3.zero;
    /// <summary>
    /// 当前鼠标对应屏幕坐标
    /// </summary>
    protected Vector3 mCurScreenPos = Vector3.zero;
    /// <summary>
    /// 在鼠标视线射线上与物体第一次相交的点的世界坐标
    /// </summary>
    protected Vector3 mTouchPointWorld = Vector3.zero;

    /// <summary>
    /// Camera-to-drag-depth distance divided by the camera-to-near-plane distance of the press ray;
    /// scaling a near-plane ray origin's distance by it puts the target back at the grabbed depth.
    /// Stays 1 until a press hits the object.
    /// </summary>
    protected float mNearPlaneRatio = 1;

    #region Unity事件响应相关函数
    private void Awake()
    {
        // The material is static, so the first instance to wake creates it and every drag object
        // afterwards shares that one material.
        if (mAntiShakeMaterial == null)
        {
            mAntiShakeMaterial = new PhysicMaterial();
            // Minimum combine with zero friction and bounciness makes every contact involving this
            // collider resolve to zero friction and zero bounce, whatever the other collider's
            // material is.
            mAntiShakeMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
            mAntiShakeMaterial.bounceCombine = PhysicMaterialCombine.Minimum;
            mAntiShakeMaterial.bounciness = 0;
            mAntiShakeMaterial.staticFriction = 0;
            mAntiShakeMaterial.dynamicFriction = 0;
        }
    }
    /// <summary>
    /// 目标点的更新;目标点不能简单的依鼠标移动量改变，而是射线检测到的穿过Near平面的点
    /// 随后在锚点上施加牵引力
    /// </summary>
    private void FixedUpdate()
    {
        if (mIsDragging)
        {
            // ScreenPointToRay's origin lies on the near plane, and scaling its distance from the
            // camera by mNearPlaneRatio moves the target out along the current ray to the
            // press-time depth. Example: grab point 10 units away, ApproachDistance 2 and near
            // distance 0.3 give a ratio of about 26.67, and a target 8 units along the ray.
            Ray vRay = Camera.main.ScreenPointToRay(mCurScreenPos);
            mTargetPointWorld = Camera.main.transform.position + (vRay.origin - Camera.main.transform.position).magnitude * mNearPlaneRatio * vRay.direction.normalized;
            // MoveScale scales each world axis of the offset from the press point, so a 0
            // component locks movement on that axis and 0.5 halves it.
            Vector3 changed = mTargetPointWorld - mTouchPointWorld;
            mTargetPointWorld = mTouchPointWorld + new Vector3(changed.x * MoveScale.x, changed.y * MoveScale.y, changed.z * MoveScale.z);
            // The anchor is kept in local space and moved back to world space every step, so the
            // pull follows the grabbed spot as the body turns.
            Vector3 vNewWorldAnchor = gameObject.transform.localToWorldMatrix.MultiplyPoint(mForceAnchorLocal);
            Vector3 vForceDir = mTargetPointWorld - vNewWorldAnchor;
            // The force grows with the gap and with mass, so in Impulse mode the velocity change
            // is gap times Spring: 0.5 units away with Spring 1 adds 0.5 units per second toward
            // the target each step, and Drag damps the overshoot.
            rigidbody.AddForceAtPosition(vForceDir * Spring * rigidbody.mass, vNewWorldAnchor, DragForceMode);
            // 根据需要实时更新角阻尼
            if (OpenAngularLimit && AngularLimitRadius > vForceDir.magnitude)
            {
                // Near the target the spin loses a fraction AngularDamping times the step time,
                // clamped to 0..1; with 15 and a 0.02 step, 30% of the angular velocity is removed
                // each physics step.
                rigidbody.angularVelocity -= rigidbody.angularVelocity * Mathf.Clamp(AngularDamping * Time.deltaTime, 0, 1);
            }
            // 事件通知
            if (OnDragging != null)
            {
                OnDragging(this);
            }
        }
    }
    /// <summary>
    /// 鼠标收发响应函数Called when the state of the collider changes from mouse cursor act
    /// </summary>
    /// <param name="isPressed"></param>
    private void OnPress(bool isPressed)
    {
        // A press or release is handled only when no touch owns the object or it comes from the
        // owning touch, so a second finger cannot take over or end a drag.
        if (mCurrentTouchID == int.MinValue || mCurrentTouchID == UICamera.currentTouchID)
        {
            // 鼠标操作时每次独立ID,注意在本次除外
            mCurrentTouchID = UICamera.currentTouchID;
            if (isPressed)
            {
                // Save must run before Read; in the other order the values kept for restoring
                // would already be the drag settings.
                SaveRigidbodyState();
                ReadRigidbodyState();
                mIsDragging = true;
                // 鼠标位置的更新
                mCurScreenPos = UICamera.currentTouch.pos;
                mCurScreenPos.z = Camera.main.nearClipPlane;
                // 射线检测拖动起始时的鼠标所在位置的物体
                RaycastHit vHitInfo;
                // If this hit test fails the drag still starts, but anchor, depth ratio and touch
                // point keep their values from the previous press, or zero and 1 before any press.
                if (WJUtils.IsScreenPointHitGameObject(mCurScreenPos, gameObject, Camera.main, out vHitInfo, false))
                {
                    if (IsCenter)
                    {
                        // With IsCenter the force acts at the center of mass, which pulls without
                        // torque, or at the transform origin; otherwise it acts at the surface
                        // point under the pointer and the body can swing around it.
                        mTargetPointWorld = IsMassCenter ? rigidbody.worldCenterOfMass : transform.position;
                    }
                    else
                    {
                        mTargetPointWorld = vHitInfo.point;
                    }
                    Ray vRay = Camera.main.ScreenPointToRay(mCurScreenPos);
                    // 得到相交点，沿鼠标射线方向前进前进ApproachDistance位置至一远点
                    Vector3 vDir = (Camera.main.transform.position - mTargetPointWorld).normalized;
                    // vDir points from the grab point toward the camera, so a positive
                    // ApproachDistance brings the drag depth that much closer to the camera.
                    mNearPlaneRatio = ((Camera.main.transform.position - (mTargetPointWorld + vDir * ApproachDistance)).magnitude / (Camera.main.transform.position - vRay.origin).magnitude);
                    mForceAnchorLocal = gameObject.transform.worldToLocalMatrix.MultiplyPoint(mTargetPointWorld);
                    // 转换为世界坐标
                    mTouchPointWorld = Camera.main.transform.position + (vRay.origin - Camera.main.transform.position).magnitude * mNearPlaneRatio * vRay.direction.normalized;
                }
                // 事件通知
                if (OnTouchBegin != null)
                {
                    OnTouchBegin(this);
                }
            }
            else
            {
                // Restoring before the ID is cleared returns the body to its saved drag, gravity
                // and material when the owning touch lets go.
                RestoreRigidbodyState();
                mCurrentTouchID = int.MinValue;
                mIsDragging = false;
                // 事件通知
                if (OnTouchEnd != null)
                {
                    OnTouchEnd(this);
                }
            }
        }
    }
    /// <summary>
    /// 鼠标拖动事件响应函数
    /// </summary>
    /// <param name="delta"></param>
    private void OnDrag(Vector2 delta)
    {
        // Only records the position; the force is applied in FixedUpdate, so the pull runs at the
        // physics rate however often the pointer moves.
        mCurScreenPos = UICamera.currentTouch.pos;
        mCurScreenPos.z = Camera.main.nearClipPlane;
        // 事件通知
        if (OnMoving != null)
        {
            OnMoving(this);
        }
    }
    #endregion

    /// <summary>
    /// 赋值刚体状态至具体参数
    /// </summary>
    protected void ReadRigidbodyState()
    {
        rigidbody.drag = Drag;
        rigidbody.angularDrag = AngularDrag;
        rigidbody.useGravity = UseGravity;
        if (IsOpenAntiShake)
        {
            // Assigning sharedMaterial puts the one static material on the collider without making
            // a per-collider copy.
            collider.sharedMaterial = mAntiShakeMaterial;
        }
    }
    /// <summary>
    /// 存储Rigidbody的物理属性，方便恢复
    /// </summary>
    protected void SaveRigidbodyState()
    {
        mOldDrag = rigidbody.drag;
        mOldAngularDrag = rigidbody.angularDrag;
        mOldUseGravity = rigidbody.useGravity;
        if (IsOpenAntiShake)
        {
            // The material is saved only when anti-shake is on, and Restore puts it back only
            // under the same flag.
            mOldPhysicMaterial = collider.sharedMaterial;
        }
    }
    /// <summary>
    /// 恢复存储的旧的物理刚体属性
    /// </summary>
    protected void RestoreRigidbodyState()
    {
        rigidbody.drag = mOldDrag;
        rigidbody.angularDrag = mOldAngularDrag;
        rigidbody.useGravity = mOldUseGravity;
        if (IsOpenAntiShake)
        {
            collider.sharedMaterial = mOldPhysicMaterial;
        }
    }

    /// <summary>
    /// 移除当前控制物体的鼠标拖动和接收事件，并且恢复对应的碰撞健全属性
    /// </summary>
    public void RemoveFoucs()
    {
        // Falls back to looking up the owning touch by its stored ID when no touch is being
        // processed at this moment.
        UICamera.MouseOrTouch vMouse = UICamera.currentTouch;
        if (vMouse == null && mCurrentTouchID != int.MinValue)
        {
            // 先获取当前点击的触摸点对象
            vMouse = UICamera.GetTouch(mCurrentTouchID);
        }
        if (vMouse != null)
        {
            // 重置触摸点的拖动状态，并且发出鼠标放开事件
            vMouse.dragStarted = false;
            // Clearing pressed, dragged and current detaches the touch from this object, so no
            // further drag or release reaches it; no OnTouchEnd event is raised on this path.
            vMouse.pressed = null;
            vMouse.dragged = null;
            vMouse.current = null;
        }
        // Only a press still held (mIsDragging) has a saved state to restore.
        if (mIsDragging)
        {
            RestoreRigidbodyState();
        }
        mCurrentTouchID = int.MinValue;
        mIsDragging = false;
    }


}
