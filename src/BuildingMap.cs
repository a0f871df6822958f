/*
 * Keeps a rectangular grid of cells over the scene, each with a counter of what occupies it, and
 * places building units and static obstacles onto it. On Awake the grid is built, then the enabled
 * colliders under ObstacleRoot are stamped into it by their world bounds. Units are created from
 * template keys, checked against the grid cell by cell, and then placed or picked up, which raises
 * or lowers the counters of the cells in their grid list. LoadBuildingUnits rebuilds the whole set
 * from a semicolon-separated string, and ResetDynamicNavObstacle spawns stretched obstacle prefabs
 * over runs of cells flagged for navigation blocking.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BuildingMap : MonoBehaviour
{
    /// <summary>
    /// The values are distinct bits, but CalcTheMapPosOfAroundUnit matches only single exact
    /// values, so a combined value leaves the position unchanged.
    /// </summary>
    public enum UnitDirection
    {
        Up = 1,
        Left = 2,
        Right = 4,
        Down = 8,
    }

    /// <summary>
    /// 场景物件最小边的size
    /// </summary>
    public float UnitSize = 1f;
    /// <summary>
    /// 场景X轴方向的物件数目
    /// </summary>
    public int XAxisUnitNumber = 10;
    /// <summary>
    /// 场景Z轴方向的物件数目
    /// </summary>
    public int ZAxisUnitNumber = 10;
    /// <summary>
    /// 场景偏移量，如果该值中心偏移（X,Z）（0,0），则该时物件位置一定（0,0），如果偏移为（MapOffsetPos.X,MapOffsetPos.Z） 则 当地图物件位置为（0,0） 时，
    /// </summary>
    public BuildingUnit.BuildingPos MapOffsetPos = new BuildingUnit.BuildingPos();
    /// <summary>
    /// 场景上的静态障碍物（除去场景物件）
    /// </summary>
    public GameObject ObstacleRoot = null;

    //以物件最小边为基准构造一个网面，这个是针对场景中的某个“格子”的信息，保存一个格子的基础数据
    public class UnitGrid
    {
        /// <summary>
        /// 障碍值 <=零时，表示 障碍物之外的、当前可以放置物件的格子
        /// </summary>
        public int ObstacleNum = 0;
        /// <summary>
        /// Set from the template of the unit placed on the cell; CalcObstacleRegion only builds nav
        /// obstacles over cells with this flag.
        /// </summary>
        public bool IsNavObsta = false;
        /// <summary>
        /// Marks cells already covered by a generated nav obstacle during one
        /// ResetDynamicNavObstacle pass, so that no cell is covered twice.
        /// </summary>
        public bool IsSign = false;
        /// <summary>
        /// Set by PlaceBuildUnit to the unit's position in mBuildingUnits at the time of placing,
        /// and reset to -1 by pick up or clear.
        /// </summary>
        public int IndexOfUnit = -1;
        public BuildingUnit.BuildingPos Pos = new BuildingUnit.BuildingPos();
    }

    /// <summary>
    /// 网面，保存全部格子的信息
    /// </summary>
    protected UnitGrid[] mUnitGridArry = null;
    /// <summary>
    /// Null until the first LoadBuildingUnits, so PlaceBuildUnit, PickUpBuildUnit and ClearUnits
    /// rely on a load having run first.
    /// </summary>
    protected List<BuildingUnit> mBuildingUnits;

    /// <summary>
    /// Parent of the generated nav obstacle prefabs; it is destroyed and recreated on each
    /// ResetDynamicNavObstacle.
    /// </summary>
    protected GameObject mNavObstacRoot = null;

    private void Awake()
    {
        // The grid must exist before obstacles are stamped, because SetObstacle indexes
        // mUnitGridArry directly.
        ResetUnits();
        ResetObstruct();

        //删除底下地面
        if (Application.isPlaying)
        {
            // The isPlaying guard keeps Destroy from being called in edit mode, where Unity does
            // not allow it.
            Destroy(GameObject.Find("Art/Terrain/ObsCube"));
        }
    }

    private void Start()
    {
        
    }

    private void Update()
    {

    }

    //init  UnitGrids
    protected void ResetUnits()
    {
        // The layout is row-major, so cell (x, z) sits at x + z * XAxisUnitNumber; with 10
        // columns, (3, 2) is index 23.
        mUnitGridArry = new UnitGrid[XAxisUnitNumber * ZAxisUnitNumber];
        int index = 0;
        for (int z = 0; z < ZAxisUnitNumber; z++)
        {
            for (int x = 0; x < XAxisUnitNumber; x++)
            {
                index = UnitIndex(x, z);
                mUnitGridArry[index] = new UnitGrid();
                mUnitGridArry[index].Pos.X = x;
                mUnitGridArry[index].Pos.Z = z;
                mUnitGridArry[index].ObstacleNum = 0;
                mUnitGridArry[index].IndexOfUnit = -1;
                mUnitGridArry[index].IsNavObsta = false;
            }
        }
    }
    //read static obstruct
    protected void ResetObstruct()
    {
        if (ObstacleRoot != null)
        {
            // Inactive children are not returned by default, and disabled colliders are skipped
            // below, so neither of them blocks cells.
            var colChildren = ObstacleRoot.GetComponentsInChildren<Collider>();
            for (int i = 0; i < colChildren.Length; i++)
            {
                if (colChildren[i].enabled)
                {
                    PlaceObstacle(colChildren[i]);
                }
            }
        }
    }
    //创建、删除 场景障碍物都是通过该方法处理
    protected void SetObstacle(Collider collider, bool isplace)
    {
        // Both ends of the bounds are floored to cells, so touching any part of a cell blocks it;
        // with UnitSize 1 and offset 0, x from 2.3 to 4.0 covers cells 2, 3 and 4.
        Bounds bds = collider.bounds;
        int minx = CalcMapPosX(bds.min.x);
        int minz = CalcMapPosZ(bds.min.z);
        int maxx = CalcMapPosX(bds.max.x);
        int maxz = CalcMapPosZ(bds.max.z);
        // Cells outside the grid are skipped, so an obstacle that overlaps the edge marks only the
        // part inside.
        for (int x = minx; x <= maxx; x++)
        {
            for (int z = minz; z <= maxz; z++)
            {
                if (x >= 0 && x < XAxisUnitNumber && z >= 0 && z < ZAxisUnitNumber)
                {
                    int index = UnitIndex(x, z);
                    // This is a counter, not a flag: overlapping obstacles and units each add one,
                    // and a cell stays blocked until every one of them is removed.
                    if (isplace) mUnitGridArry[index].ObstacleNum++;
                    else
                    {
                        // On removal the counter is clamped at zero here.
                        if (mUnitGridArry[index].ObstacleNum > 0)
                            mUnitGridArry[index].ObstacleNum--;
                        else
                            mUnitGridArry[index].ObstacleNum = 0;
                    }
                }
            }
        }
    }

    #region 动态导航障碍区域的创建（如果在地图上有山洼，而该洼只能用于建造物件，不参与游戏寻路，则在建造过程中，如果足够大的区域仍然允许建造物件时，就会创建导航障碍，以免 游戏寻路得到无用的结果）

    /// <summary>
    /// Measures the run of unmarked nav-blocking cells from gridIndex to the right and upward,
    /// keeps the longer run (the column wins a tie), marks it with IsSign and returns its start and
    /// size. For example, with 10 columns, start 12, three cells to the right and two upward give
    /// pos (2, 1) and size (3, 1). It returns false and leaves pos and size untouched if the start
    /// cell is already marked or is not nav-blocking.
    /// </summary>
    protected bool CalcObstacleRegion(int gridIndex, ref BuildingUnit.BuildingPos pos, ref BuildingUnit.BuildingPos size)
    {
        UnitGrid rootGrid = mUnitGridArry[gridIndex];
        if (!rootGrid.IsSign && rootGrid.IsNavObsta)
        {
            pos.X = gridIndex % XAxisUnitNumber;
            pos.Z = gridIndex / XAxisUnitNumber;
            int sxVal = 0, szVal = 0;
            int sxIndex = gridIndex, szIndex = gridIndex;
            // The x bound ends the run at the row's last column, so it never wraps into the next
            // row.
            for (int x = pos.X; x < XAxisUnitNumber; x++)
            {
                if (mUnitGridArry[sxIndex].IsNavObsta && !mUnitGridArry[sxIndex].IsSign)
                {
                    sxVal++;
                }
                else
                {
                    break;
                }
                sxIndex += 1;
            }
            // Each step of the upward run moves one full row, XAxisUnitNumber cells, through the
            // array.
            for (int z = pos.Z; z < ZAxisUnitNumber; z++)
            {
                if (mUnitGridArry[szIndex].IsNavObsta && !mUnitGridArry[szIndex].IsSign)
                {
                    szVal++;
                }
                else
                {
                    break;
                }
                szIndex += XAxisUnitNumber;
            }
            int index = gridIndex;
            // Only strips one cell wide are produced, so one blocked area may take several
            // obstacles.
            if (sxVal > szVal)
            {
                size.Z = 1;
                size.X = sxVal;
                for (; sxVal > 0; sxVal--)
                {
                    mUnitGridArry[index].IsSign = true;
                    index += 1;
                }
            }
            else
            {
                size.Z = szVal;
                size.X = 1;
                for (; szVal > 0; szVal--)
                {
                    mUnitGridArry[index].IsSign = true;
                    index += XAxisUnitNumber;
                }
            }
            return true;
        }
        return false;
    }

    #endregion



    /// <summary>
    /// Instantiates the template's prefab under this map and adds a BuildingUnit set up with the
    /// key, this map and the rotation, plus a DragObject that cannot be dragged. The collider stays
    /// off unless colliderEnable is true, and the unit is not yet placed on the grid.
    /// </summary>
    public BuildingUnit CreateBuildingUnit(int key, int rotate, bool colliderEnable = false)
    {
        GameObject prefab = WJUtils.InstantiatePrefab(BuildingTemplate.Tem(key).PrefabPathName, gameObject, true);
        BuildingUnit unit = prefab.AddComponent<BuildingUnit>();
        unit.Init(key, this, rotate);
        DragObject dobj = unit.gameObject.AddComponent<DragObject>();
        dobj.CanDragMove = false;
        dobj.NoTouchEffect = true;
        dobj.TouchIncreaseZorder = 0;
        dobj.collider.enabled = colliderEnable;
        return unit;
    }

    public void LoadBuildingUnits(string buildingDes, bool colliderEnable = false)
    {

        // Units of an earlier load are cleared first: their cells freed, their objects destroyed.
        if (mBuildingUnits != null)
        {
            ClearUnits();
        }
        mBuildingUnits = new List<BuildingUnit>();
        // Entries are split on ';' and empty ones, such as after a trailing ';', are skipped; each
        // entry is parsed into a position, a rotation and a key.
        string[] unitsStr = buildingDes.Split(';');
        for (int i = 0; i < unitsStr.Length; i++)
        {
            if(unitsStr[i]==string.Empty)
                continue;
            int rotate = 0;
            int key = 0;
            BuildingUnit.BuildingPos unitPos = new BuildingUnit.BuildingPos();
            BuildingUnit.PaserPosAndRotateInMap(unitsStr[i], out unitPos, out rotate, out key);
            BuildingUnit unit = CreateBuildingUnit(key, rotate, colliderEnable);
            // An entry that falls off the grid or overlaps something already present is logged and
            // its object destroyed instead of being kept.
            if (CanPlaceBuildUnit(unit, unitPos))
            {
                PlaceBuildUnit(unit, unitPos, true);
            }
            else
            {
                Debug.LogError("错误的物件摆放，自动销毁！   Key: " + unit.Key + "  Pos:" + unitPos.X + "-" + unitPos.Z);
                Destroy(unit.gameObject);
            }
        }
    }

    public void RemoveObstacle(Collider collider)
    {
        SetObstacle(collider, false);
    }

    public void PlaceObstacle(Collider collider)
    {
        SetObstacle(collider, true);
    }

    /// <summary>
    /// 矩阵坐标转数组一维索引
    /// </summary>
    public int UnitIndex(int x, int z)
    {
        // For example, with 10 columns, (4, 3) maps to 34.
        return x + z * XAxisUnitNumber;
    }

    /// <summary>
    /// Subtracting MapOffsetPos puts map cell 0 at world cell MapOffsetPos; with UnitSize 2 and
    /// offset X 5, world x 13.0 gives floor(6.5) = 6, then 1.
    /// </summary>
    public int CalcMapPosX(float posxInWorld)
    {
        return Mathf.FloorToInt(posxInWorld / UnitSize) - MapOffsetPos.X;
    }

    public int CalcMapPosZ(float poszInWorld)
    {
        return Mathf.FloorToInt(poszInWorld / UnitSize) - MapOffsetPos.Z;
    }

    public BuildingUnit.BuildingPos CalcMapPosByLocalPos(Vector3 pos)
    {
        return new BuildingUnit.BuildingPos() { X = Mathf.FloorToInt(pos.x / UnitSize) - MapOffsetPos.X, Z = Mathf.FloorToInt(pos.z / UnitSize) - MapOffsetPos.Z };
    }

    public Vector3 CalcLocalPosByMapPos(BuildingUnit.BuildingPos pos)
    {
        // Returns the minimum corner of the cell, with y at zero; with UnitSize 2 and offset (5,
        // 0), map (1, 3) gives (12, 0, 6).
        return new Vector3((pos.X + MapOffsetPos.X) * UnitSize, 0f, (MapOffsetPos.Z + pos.Z) * UnitSize);
    }

    /// <summary>
    /// Shifts the origin by the template's grid-region maximum bound, with x and z both set to the
    /// larger of the two so the footprint is treated as square; a maximum of (3, 5) moves Right by
    /// 5 cells. The int cast drops fractions.
    /// </summary>
    public BuildingUnit.BuildingPos CalcTheMapPosOfAroundUnit(string unitKey, BuildingUnit.BuildingPos orginMapPos, UnitDirection dir)
    {
        BuildingUnit.BuildingPos newPos = new BuildingUnit.BuildingPos(orginMapPos.X, orginMapPos.Z);
        Vector3 maxBoundSizeOfGridRegion = BuildingTemplateEx.GetGridRegion(BuildingTemplate.Tem(unitKey)).MaxBound.max;
        maxBoundSizeOfGridRegion.x = Mathf.Max(maxBoundSizeOfGridRegion.x, maxBoundSizeOfGridRegion.z);
        maxBoundSizeOfGridRegion.z = maxBoundSizeOfGridRegion.x;
        switch (dir)
        {
            case UnitDirection.Down:
                newPos.Z -= (int)maxBoundSizeOfGridRegion.z;
                break;
            case UnitDirection.Left:
                newPos.X -= (int)maxBoundSizeOfGridRegion.x;
                break;
            case UnitDirection.Right:
                newPos.X += (int)maxBoundSizeOfGridRegion.x;
                break;
            case UnitDirection.Up:
                newPos.Z += (int)maxBoundSizeOfGridRegion.z;
                break;
        }
        return newPos;
    }


    public bool CanPlaceBuildUnitInWhere(string unitKey, BuildingUnit.BuildingPos orginMapPos, UnitDirection dir)
    {
        BuildingUnit.BuildingPos newPos = CalcTheMapPosOfAroundUnit(unitKey, orginMapPos, dir);
        return CanPlaceBuildUnitInMaxBounds(unitKey, newPos);
    }

    /// <summary>
    /// Tests a square whose side is the larger of the truncated max bound x and z, starting at
    /// mapPos; any cell off the grid or with a positive counter fails. It ignores the unit's own
    /// GridsList.
    /// </summary>
    public bool CanPlaceBuildUnitInMaxBounds(string unitKey, BuildingUnit.BuildingPos mapPos)
    {
        int width, heihgt;
        Vector3 maxBoundSizeOfGridRegion = BuildingTemplateEx.GetGridRegion(BuildingTemplate.Tem(unitKey)).MaxBound.max;
        width = (int)maxBoundSizeOfGridRegion.x;
        heihgt = (int)maxBoundSizeOfGridRegion.z;
        width = Mathf.Max(width, heihgt);
        heihgt = width;
        
        BuildingUnit.BuildingPos gPos = new BuildingUnit.BuildingPos();
        for (int z = 0; z < heihgt; z++)
        {
            for (int x = 0; x < width; x++)
            {
                gPos.X = mapPos.X + x;
                gPos.Z = mapPos.Z + z;
                if (gPos.X >= 0 && gPos.X < XAxisUnitNumber && gPos.Z >= 0 && gPos.Z < ZAxisUnitNumber)
                {
                    if (GetGridObstacleNum(gPos.X, gPos.Z) > 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Adds each offset in unit.GridsList to mapPos and stops at the first cell that is off the
    /// grid or has ObstacleNum above zero; a unit with an empty GridsList always passes.
    /// </summary>
    public bool CanPlaceBuildUnit(BuildingUnit unit, BuildingUnit.BuildingPos mapPos)
    {
        bool b = true;

        int index, x, z;
        for (int i = 0; i < unit.GridsList.Count; i++)
        {
            x = unit.GridsList[i].Pos.X + mapPos.X;
            z = unit.GridsList[i].Pos.Z + mapPos.Z;
            if (0 <= x && x < XAxisUnitNumber && 0 <= z && z < ZAxisUnitNumber)
            {
                index = UnitIndex(x, z);
                if (mUnitGridArry[index].ObstacleNum > 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return b;
    }

    /// <summary>
    /// Expects a position already accepted by CanPlaceBuildUnit, since it writes each covered cell
    /// without bounds checks.
    /// </summary>
    public void PlaceBuildUnit(BuildingUnit unit, BuildingUnit.BuildingPos pos, bool rightNow)
    {
        mBuildingUnits.Add(unit);
        unit.SetPos(pos, rightNow);
        unit.SetLastPlacePos(pos);
        unit.SetLastPlaceRotate(unit.RotateValue);
        unit.IsNewBuilding = false;
        unit.State = BuildingUnit.CurState.Placed;

        int index;
        for (int i = 0; i < unit.GridsList.Count; i++)
        {
            index = UnitIndex(unit.GridsList[i].Pos.X + pos.X, unit.GridsList[i].Pos.Z + pos.Z);
            mUnitGridArry[index].ObstacleNum++;
            mUnitGridArry[index].IndexOfUnit = mBuildingUnits.Count - 1;
            mUnitGridArry[index].IsNavObsta = unit.Template.IsNeedNavObstruct;
        }
    }

    /// <summary>
    /// Finds the cells from unit.GetPos(), which therefore must still return the position the unit
    /// was placed at.
    /// </summary>
    public void PickUpBuildUnit(BuildingUnit unit)
    {
        unit.State = BuildingUnit.CurState.PickUp;
        mBuildingUnits.Remove(unit);
        BuildingUnit.BuildingPos pos = unit.GetPos();
        int index;
        for (int i = 0; i < unit.GridsList.Count; i++)
        {
            index = UnitIndex(unit.GridsList[i].Pos.X + pos.X, unit.GridsList[i].Pos.Z + pos.Z);
            // This undoes the increment made by PlaceBuildUnit for the same cell.
            mUnitGridArry[index].ObstacleNum--;
            mUnitGridArry[index].IndexOfUnit = -1;
            mUnitGridArry[index].IsNavObsta = false;
        }
    }

    /// <summary>
    /// Releases every unit's cells the same way PickUpBuildUnit does, destroys each object and
    /// empties the list; static obstacles stay in the grid.
    /// </summary>
    public void ClearUnits()
    {
        for (int i = 0; i < mBuildingUnits.Count; i++)
        {
            BuildingUnit.BuildingPos pos;
            BuildingUnit unit = mBuildingUnits[i];
            pos = mBuildingUnits[i].GetPos();
            int index;
            for (int j = 0; j < unit.GridsList.Count; j++)
            {
                index = UnitIndex(unit.GridsList[j].Pos.X + pos.X, unit.GridsList[j].Pos.Z + pos.Z);
                mUnitGridArry[index].ObstacleNum--;
                mUnitGridArry[index].IndexOfUnit = -1;
                mUnitGridArry[index].IsNavObsta = false;
            }

            Destroy(unit.gameObject);
        }
        mBuildingUnits.Clear();
    }

    /// <summary>
    /// There is no bounds check here, so callers pass in-range coordinates, as
    /// CanPlaceBuildUnitInMaxBounds does.
    /// </summary>
    public int GetGridObstacleNum(int x, int z)
    {
        int index = UnitIndex(x, z);
        return mUnitGridArry[index].ObstacleNum;
    }

    /// <summary>
    /// Returns the live list, not a copy, so changes made by a caller alter the map's own record.
    /// </summary>
    public List<BuildingUnit> QueryBuildUnits()
    {
        return mBuildingUnits;
    }

    //重设动态导航障碍物？ mNavObstacRoot  在用动态导航障碍区
    public void ResetDynamicNavObstacle()
    {
        // Obstacles from the previous pass are destroyed before new ones are built.
        if (mNavObstacRoot)
        {
            Destroy(mNavObstacRoot);
        }
        mNavObstacRoot = new GameObject("[NavObstacRoot]");
        WJUtils.AddChild(gameObject, mNavObstacRoot, true);
        // Clearing IsSign makes every nav-blocking cell eligible again in this pass.
        int count = mUnitGridArry.Length;
        for (int i = 0; i < count; i++)
        {
            mUnitGridArry[i].IsSign = false;
        }
        BuildingUnit.BuildingPos startPos = new BuildingUnit.BuildingPos();
        BuildingUnit.BuildingPos sizePos = new BuildingUnit.BuildingPos();
        {
            GameObject prefab;
            Vector3 sp, ep;
            for (int i = 0; i < count; i++)
            {
                // Indices are visited in row order, and each returned strip is marked, so later
                // indices inside that strip return false.
                if (CalcObstacleRegion(i, ref startPos, ref sizePos))
                {
                    prefab = WJUtils.InstantiatePrefab("Entities/Items/Prefab/NavObstacle", mNavObstacRoot, true);
                    // Scaled to the strip size in cells and centred between its start corner and
                    // its far corner; with UnitSize 1 and offset 0, start (2, 1) and size (3, 1)
                    // give a centre of (3.5, 0, 1.5).
                    prefab.transform.localScale = new Vector3(sizePos.X, 1, sizePos.Z);
                    sp = CalcLocalPosByMapPos(startPos);
                    ep = CalcLocalPosByMapPos(new BuildingUnit.BuildingPos(startPos.X + sizePos.X, startPos.Z + sizePos.Z));
                    prefab.transform.localPosition = new Vector3((sp.x + ep.x) / 2, 0, (sp.z + ep.z) / 2);
                }
            }
        }
    }
}
