/*
 * Builds and caches, per template key, the grid cells a building template occupies and its
 * bounding boxes. On the first call for a key, GetGridRegion fills either a full X by Z rectangle
 * or the cells parsed from TilesPos. Later calls return the same cached GridRegion.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

public static class BuildingTemplateEx {

    public class GridRegion
    {
        public List<BuildingUnit.BuildingPos> GridsPos;
        public Bounds Bound;
        public bool IsCustomGrids;
        public Bounds MaxBound;
    }

    /// <summary>
    /// Keyed by tem.key, and this code never rebuilds an entry, so later edits to a template's
    /// fields are not reflected.
    /// </summary>
    public static Dictionary<string, GridRegion> s_GridInfos = new Dictionary<string, GridRegion>();

    public static GridRegion GetGridRegion(this BuildingTemplate tem) {

        if (!s_GridInfos.ContainsKey(tem.key)) {
            GridRegion gr = new GridRegion();
            gr.Bound = new Bounds();
            gr.MaxBound = new Bounds();
            gr.GridsPos = new List<BuildingUnit.BuildingPos>();
            gr.IsCustomGrids = false;
            if (tem.TilesPos == string.Empty) {
                gr.IsCustomGrids = false;
                for (int z = 0; z < tem.Z; z++) {
                    for (int x = 0; x < tem.X; x++) {
                        gr.GridsPos.Add(new BuildingUnit.BuildingPos(x, z));
                    }
                }
            } else {
                gr.IsCustomGrids = true;
                // TilesPos holds semicolon-separated "x,z" pairs, and empty segments are skipped,
                // so "0,0;1,0;" yields two cells.
                string[] posArray = tem.TilesPos.Split(';');
                for (int i = 0; i < posArray.Length; i++) {
                    if (posArray[i] != string.Empty) {
                        string[] posAr = posArray[i].Split(',');
                        gr.GridsPos.Add(new BuildingUnit.BuildingPos(int.Parse(posAr[0]), int.Parse(posAr[1])));
                    }
                }
            }
            int minX = int.MaxValue;
            int minZ = int.MaxValue;
            int maxX = int.MinValue;
            int maxZ = int.MinValue;
            for (int i = 0; i < gr.GridsPos.Count; i++) {
                minX = Mathf.Min(gr.GridsPos[i].X, minX);
                minZ = Mathf.Min(gr.GridsPos[i].Z, minZ);
                maxX = Mathf.Max(gr.GridsPos[i].X, maxX);
                maxZ = Mathf.Max(gr.GridsPos[i].Z, maxZ);
            }

            // Max is one past the largest cell, so whole cells are covered: cells (1,0) and (2,1)
            // give min (1,0,0) and max (3,0,2).
            gr.Bound.SetMinMax(new Vector3(minX, 0, minZ), new Vector3(maxX + 1, 0, maxZ + 1));
            // MaxBound is anchored at the origin, so it also spans any gap before minX and minZ.
            gr.MaxBound.SetMinMax(Vector3.zero, new Vector3(maxX+1, 0, maxZ+1));
            s_GridInfos.Add(tem.key, gr);
        }

        return s_GridInfos[tem.key];
    }
}
