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
    }

    public int Key;
    public BuildingTemplate Template;
    public CurState State = CurState.PickUp;
    public bool IsNewBuilding = true;
    public bool NeedTouchEffect;
    public List<GridInfo> GridsList = new List<GridInfo>();

    protected BuildingMap mMap;
    protected BuildingPos mPos;
    protected BuildingPos mLastPlacePos;
    protected int mLastPlaceRotate;
    protected int mRotate;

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
        return mPos;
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
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            HOTween.Kill(r.material);
            HOTween.To(r.material, 0.3f, "color", new Color(1, 1, 1, alpha), false, EaseType.Linear, 0);
        }
    }
}
