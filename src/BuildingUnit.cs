using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

/// <summary>
/// A building on the island's grid: its template, its cell (the corner of its footprint), its rotation in
/// quarter turns and the cells it covers at that rotation. Saved as "X,Z,Rotate,Key".
/// </summary>
public class BuildingUnit : MonoBehaviour
{
    public struct BuildingPos
    {
        public int X;
        public int Z;

        public BuildingPos(int x, int z)
        {
            X = x;
            Z = z;
        }

        public static bool operator ==(BuildingPos a, BuildingPos b)
        {
            return a.X == b.X && a.Z == b.Z;
        }

        public static bool operator !=(BuildingPos a, BuildingPos b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is BuildingPos && this == (BuildingPos)obj;
        }

        public override int GetHashCode()
        {
            return X * 1000 + Z;
        }
    }

    public enum CurState
    {
        Placed,
        PickUp,
    }

    /// <summary>
    /// One covered cell, relative to the unit's cell.
    /// </summary>
    public class GridInfo
    {
        public BuildingPos Pos;
        public GameObject GridObject;
    }

    public int Key;
    public BuildingTemplate Template;
    public bool IsNewBuilding = true;
    public bool NeedTouchEffect;
    // Placing a new building opens the shop again; its copies don't.
    public bool NeedOpenShop = true;
    public List<GridInfo> GridsList = new List<GridInfo>();
    // The model's root, and the object holding its renderer.
    public GameObject RendererRoot;
    public GameObject Renderer;

    protected BuildingMap mMap;
    protected BuildingPos mPos;
    protected BuildingPos mLastPlacePos;
    protected int mLastPlaceRotate;
    protected int mRotate;
    protected CurState mState = CurState.PickUp;
    // One tile under each cell of the footprint, children of the unit so that they turn with it.
    protected List<GameObject> mGridObjects = new List<GameObject>();
    protected GameObject mCopyArrows;

    /// <summary>
    /// A picked-up unit shows its tiles (see SetPos); a placed one hides them.
    /// </summary>
    public CurState State
    {
        get { return mState; }
        set
        {
            mState = value;
            PaintGrids(new Color(0, 1, 0, value == CurState.PickUp ? 0.5f : 0));
        }
    }

    /// <summary>
    /// Quarter turns; setting it turns the unit and its footprint about its cell.
    /// </summary>
    public int RotateValue
    {
        get { return mRotate; }
        set
        {
            mRotate = value % 4;
            BuildingTemplateEx.GridRegion region = BuildingTemplateEx.GetGridRegion(Template);
            int w = (int)region.MaxBound.max.x;
            int d = (int)region.MaxBound.max.z;
            GridsList.Clear();
            foreach (BuildingPos p in region.GridsPos)
            {
                GridInfo grid = new GridInfo();
                switch (mRotate)
                {
                    case 0: grid.Pos = p; break;
                    case 1: grid.Pos = new BuildingPos(p.Z, w - 1 - p.X); break;
                    case 2: grid.Pos = new BuildingPos(w - 1 - p.X, d - 1 - p.Z); break;
                    default: grid.Pos = new BuildingPos(d - 1 - p.Z, p.X); break;
                }
                grid.GridObject = mGridObjects[GridsList.Count];
                GridsList.Add(grid);
            }
            transform.localRotation = Quaternion.Euler(0, 90 * mRotate, 0);
        }
    }

    public void Init(int key, BuildingMap map, int rotate)
    {
        Key = key;
        Template = BuildingTemplate.Tem(key);
        mMap = map;
        gameObject.layer = LayerMask.NameToLayer("Build");
        RendererRoot = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "RendererRoot");
        Renderer = WJUtils.FindGameObjectByNameInAllChildren(RendererRoot, "Renderer");
        BuildingTemplateEx.GridRegion region = BuildingTemplateEx.GetGridRegion(Template);
        foreach (BuildingPos p in region.GridsPos)
        {
            GameObject grid = WJUtils.InstantiatePrefab("Entities/Build/Prefab/BuildGrid", gameObject, true);
            grid.transform.localPosition = new Vector3(p.X + 0.5f - region.MaxBound.size.x / 2, 0, p.Z + 0.5f - region.MaxBound.size.z / 2) * map.UnitSize;
            mGridObjects.Add(grid);
        }
        RotateValue = rotate;
    }

    public BuildingPos GetPos()
    {
        return mPos;
    }

    /// <summary>
    /// Puts the unit on that cell, the model at the middle of its footprint; at once, or with a short
    /// slide.
    /// </summary>
    public BuildingPos SetPos(BuildingPos pos, bool rightNow)
    {
        mPos = pos;
        bool turned = mRotate % 2 == 1;
        Vector3 size = BuildingTemplateEx.GetGridRegion(Template).MaxBound.size;
        Vector3 localPos = mMap.CalcLocalPosByMapPos(pos) + new Vector3(turned ? size.z : size.x, 0, turned ? size.x : size.z) * mMap.UnitSize / 2;
        HOTween.Kill(transform);
        if (rightNow)
        {
            transform.localPosition = localPos;
        }
        else
        {
            HOTween.To(transform, 0.1f, "localPosition", localPos, false, EaseType.Linear, 0);
        }
        if (mState == CurState.PickUp)
        {
            PaintGrids(mMap.CanPlaceBuildUnit(this, pos) ? new Color(0, 1, 0, 0.5f) : new Color(1, 0, 0, 0.5f));
        }
        return mPos;
    }

    /// <summary>
    /// Puts the unit on the cell under that point of the ground.
    /// </summary>
    public BuildingPos SetPos(Vector3 localPos, bool rightNow)
    {
        return SetPos(mMap.CalcMapPosByLocalPos(localPos), rightNow);
    }

    protected void PaintGrids(Color color)
    {
        foreach (GameObject grid in mGridObjects)
        {
            HOTween.Kill(grid.renderer.material);
            grid.renderer.material.color = color;
        }
    }

    /// <summary>
    /// Arrows over the unit toward the free neighbour cells (the mask's UnitDirection bits); a tap on
    /// one hands its direction on.
    /// </summary>
    public void ShowCopyArrows(int directionMask, System.Action<BuildingMap.UnitDirection> onClickArrow)
    {
        HideCopyArrows();
        mCopyArrows = WJUtils.InstantiatePrefab("UI/Game/Prefabs/Main/CopyArrows", GameObject.Find("UI Root"), true);
        foreach (BuildingMap.UnitDirection dir in System.Enum.GetValues(typeof(BuildingMap.UnitDirection)))
        {
            BuildingMap.UnitDirection d = dir;
            UIButton arrow = WJUtils.FindComponent<UIButton>(mCopyArrows, dir.ToString());
            arrow.gameObject.SetActive((directionMask & (int)dir) != 0);
            arrow.onClick.Add(new EventDelegate(() => onClickArrow(d)));
        }
        LateUpdate();
    }

    public void HideCopyArrows()
    {
        if (mCopyArrows)
        {
            Destroy(mCopyArrows);
        }
        mCopyArrows = null;
    }

    void LateUpdate()
    {
        if (mCopyArrows)
        {
            Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(Renderer.renderer.bounds.center));
            pos.z = 0;
            mCopyArrows.transform.position = pos;
        }
    }

    /// <summary>
    /// A touch bounces the model, where the stage and the template ask for it.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (isPressed && NeedTouchEffect && Template.NeedTouchEffect)
        {
            HOTween.Kill(RendererRoot.transform);
            RendererRoot.transform.localScale = Vector3.one * 1.15f;
            HOTween.To(RendererRoot.transform, 0.3f, "localScale", Vector3.one, false, EaseType.EaseOutBack, 0);
        }
    }

    public BuildingPos GetLastPlacePos()
    {
        return mLastPlacePos;
    }

    public void SetLastPlacePos(BuildingPos pos)
    {
        mLastPlacePos = pos;
    }

    public int GetLastPlaceRotate()
    {
        return mLastPlaceRotate;
    }

    public void SetLastPlaceRotate(int rotate)
    {
        mLastPlaceRotate = rotate;
    }

    public string GetArchivesStr()
    {
        return mPos.X + "," + mPos.Z + "," + mRotate + "," + Key;
    }

    public static void PaserPosAndRotateInMap(string archive, out BuildingPos pos, out int rotate, out int key)
    {
        string[] values = archive.Split(',');
        pos = new BuildingPos(int.Parse(values[0]), int.Parse(values[1]));
        rotate = int.Parse(values[2]);
        key = int.Parse(values[3]);
    }

    /// <summary>
    /// Seen between the camera and the pony: the building goes see-through while it stays so.
    /// </summary>
    public void FadeOutWhenCoverPony()
    {
        if (Template.NeedHide)
        {
            FadeTo(0.3f);
            CancelInvoke("FadeIn");
            Invoke("FadeIn", 0.5f);
        }
    }

    protected void FadeIn()
    {
        FadeTo(1);
    }

    protected void FadeTo(float alpha)
    {
        foreach (Renderer r in RendererRoot.GetComponentsInChildren<Renderer>())
        {
            HOTween.Kill(r.material);
            HOTween.To(r.material, 0.3f, "color", new Color(1, 1, 1, alpha), false, EaseType.Linear, 0);
        }
    }
}
