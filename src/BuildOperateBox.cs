/*
 * Shows a floating panel of Remove, Place, Copy and Rotate buttons above one building, with at
 * most one box per building kept in the static sOperateBoxes map. The static Show builds and
 * registers a box. Init wires the buttons and collapses the root, and the instance Show grows the
 * box into view. Update keeps it over the building every frame. A click reports its ButtonType
 * through OnClickOpButton, and every button except Rotate then hides the box, which unregisters it
 * and destroys it after its shrink tween.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class BuildOperateBox : MonoBehaviour
{
    public bool CanRotate, CanCopy, CanPlace, CanRemove;
    /// <summary>
    /// Keyed by the building the box floats over. Show uses Add, so a second box for the same
    /// building throws until the first is removed by Hide(true) or CloseAll.
    /// </summary>
    public static Dictionary<BuildingUnit, BuildOperateBox> sOperateBoxes = new Dictionary<BuildingUnit, BuildOperateBox>();

    public enum ButtonType
    {
        Remove, Place, Copy, Rotate
    };

    public delegate void EventClickOpButton(ButtonType type);
    public event EventClickOpButton OnClickOpButton;

    protected BuildingUnit mBuildTarget;

    protected bool mIsPlaying;
    protected UIButton mCopyBtn, mRemoveBtn, mPlaceBtn, mRotateBtn;
    protected UIWidget mRoot;


    public static void Show(BuildingUnit buildTarget, EventClickOpButton callback, bool canRotate, bool canCopy, bool canPlace, bool canRemove)
    {
        BuildOperateBox box = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/BuildOperateBox", GameObject.Find("UI Root"), true).AddComponent<BuildOperateBox>();
        box.OnClickOpButton += callback;
        box.CanCopy = canCopy;
        box.CanRemove = canRemove;
        box.CanRotate = canRotate;
        box.CanPlace = canPlace;
        // The box is shown before it is registered, so Init has already found the buttons by the
        // time ChangeBtnState can reach it.
        box.Show(buildTarget);
        sOperateBoxes.Add(buildTarget, box);
    }

    /// <summary>
    /// Does nothing when the building has no open box; otherwise it replaces the four flags and
    /// pushes them onto the buttons at once.
    /// </summary>
    public static void ChangeBtnState(BuildingUnit buildTarget, bool canRotate, bool canCopy, bool canPlace, bool canRemove)
    {
        if (sOperateBoxes.ContainsKey(buildTarget))
        {
            BuildOperateBox box = sOperateBoxes[buildTarget];
            box.CanRotate = canRotate;
            box.CanRemove = canRemove;
            box.CanPlace = canPlace;
            box.CanCopy = canCopy;
            box.ResetBtnState();
        }
    }

    public static void CloseAll()
    {
        foreach (var item in sOperateBoxes)
        {
            // Hide is called with removeInList false so no entry is removed while the map is being
            // enumerated; the map is cleared in one step afterwards.
            item.Value.Hide(false);
        }
        sOperateBoxes.Clear();
    }

    private void Update()
    {
        ResetBoxPosition();
    }

    /// <summary>
    /// Anchors the box at the top centre of the building's renderer bounds. That point is projected
    /// through the main camera to screen space and back out through the UI camera, with z flattened
    /// onto the UI plane.
    /// </summary>
    private void ResetBoxPosition()
    {
        if (mBuildTarget)
        {
            Vector3 scrPos;
            Bounds b = mBuildTarget.Renderer.renderer.bounds;
            scrPos = b.center;
            scrPos.y = b.max.y;

            scrPos = Camera.main.WorldToScreenPoint(scrPos);
            scrPos = UICamera.mainCamera.ScreenToWorldPoint(scrPos);
            scrPos.z = 0;
            // While not playing (the first call from Show, and after Hide) the factor is 1 and the
            // box snaps into place. While shown it eases: at 60 fps the factor is 12/60 = 0.2, a
            // fifth of the gap per frame.
            transform.position = Vector3.Lerp(transform.position, scrPos, !mIsPlaying ? 1 : Time.deltaTime * 12f);
        }
    }

    // 事件
    private void OnClickRotate()
    {
        if (OnClickOpButton != null)
        {
            OnClickOpButton(ButtonType.Rotate);
        }
    }

    private void OnClickRemove()
    {
        if (OnClickOpButton != null)
        {
            OnClickOpButton(ButtonType.Remove);
        }
        // The callback runs before Hide, so the handler still finds this box registered; Rotate
        // alone leaves the box open for repeated turns.
        Hide(true);
    }

    private void OnClickCopy()
    {
        if (OnClickOpButton != null)
        {
            OnClickOpButton(ButtonType.Copy);
        }
        Hide(true);
    }

    private void OnClickPlace()
    {
        if (OnClickOpButton != null)
        {
            OnClickOpButton(ButtonType.Place);
        }
        Hide(true);
    }

    protected void Init()
    {
        mCopyBtn = WJUtils.FindComponent<UIButton>(gameObject, "Copy");
        mRemoveBtn = WJUtils.FindComponent<UIButton>(gameObject, "Remove");
        mPlaceBtn = WJUtils.FindComponent<UIButton>(gameObject, "Place");
        mRotateBtn = WJUtils.FindComponent<UIButton>(gameObject, "Rotate");
        mRoot = WJUtils.FindComponent<UIWidget>(gameObject, "Root");

        // NGUI resolves these handlers by method name, so renaming any OnClick method disconnects
        // its button without error.
        mCopyBtn.onClick.Add(new EventDelegate(this, "OnClickCopy"));
        mRemoveBtn.onClick.Add(new EventDelegate(this, "OnClickRemove"));
        mPlaceBtn.onClick.Add(new EventDelegate(this, "OnClickPlace"));
        mRotateBtn.onClick.Add(new EventDelegate(this, "OnClickRotate"));

        ResetBtnState();
        // The root starts invisible and at zero scale so the tweens in Show grow it into view.
        mRoot.alpha = 0;
        mRoot.transform.localScale = Vector3.zero;

    }

    public void ResetBtnState()
    {
        mCopyBtn.isEnabled = CanCopy;
        mRemoveBtn.isEnabled = CanRemove;
        mPlaceBtn.isEnabled = CanPlace;
        mRotateBtn.isEnabled = CanRotate;
    }

    public void Show(BuildingUnit buildTarget)
    {
        mBuildTarget = buildTarget;
        // A box that is already shown only switches target; Init and the grow tweens run once per
        // shown lifetime.
        if (!mIsPlaying)
        {
            Init();
            ResetBoxPosition();
            mIsPlaying = true;
            // Killing running tweens on the root first keeps an earlier scale or fade from
            // fighting the new ones.
            HOTween.Kill(mRoot.transform);
            HOTween.Kill(mRoot);
            HOTween.To(mRoot.transform, 0.3f, "localScale", Vector3.one, false, Holoville.HOTween.EaseType.EaseOutBack, 0f);
            HOTween.To(mRoot, 0.2f, "alpha", 1, false, Holoville.HOTween.EaseType.Linear, 0f);
        }
    }

    public void Hide(bool removeInList, float delay = 0)
    {
        if (mIsPlaying)
        {
            // Clearing the flag makes a second Hide a no-op and makes ResetBoxPosition snap
            // instead of ease while the box shrinks.
            mIsPlaying = false;
            // Button colliders are disabled so no click lands during the 0.3 s shrink.
            mCopyBtn.collider.enabled = false;
            mRemoveBtn.collider.enabled = false;
            mPlaceBtn.collider.enabled = false;
            mRotateBtn.collider.enabled = false;
            HOTween.Kill(mRoot.transform);
            HOTween.Kill(mRoot);
            HOTween.To(mRoot.transform, 0.3f, "localScale", Vector3.zero, false, Holoville.HOTween.EaseType.EaseInBack, 0f);
            HOTween.To(mRoot, 0.3f, "alpha", 0, false, Holoville.HOTween.EaseType.Linear, 0f);
            if (removeInList)
            {
                sOperateBoxes.Remove(mBuildTarget);
            }
            // The extra 0.5 s outlasts the 0.3 s shrink and fade, so the box is destroyed only
            // after it has vanished.
            Destroy(gameObject, delay + 0.5f);
        }
    }
}
