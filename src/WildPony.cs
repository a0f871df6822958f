/*
 * Sets up a pony without voice that wears one random dress-up item in each of nine locations.
 */
using UnityEngine;
using System.Collections.Generic;

public class WildPony : Pony
{
    /// <summary>
    /// new hides Pony's factory so callers get a WildPony.
    /// </summary>
    public new static WildPony Create(int key, GameObject parent)
    {
        return Pony.Create<WildPony>(key, parent);
    }

    public new static WildPony Replace(int key, GameObject go)
    {
        return Pony.Replace<WildPony>(key, go);
    }

    protected override void SuperAwake()
    {
        mGM = GameManager.Instance;
        mWingsAniMappingDic = WingsAniMappingTemplate.Dic();
        InitPonyTail();
        InitBindLocations();
        InitLocationMaterialDic();
        InitClothes();
        InitShadow();
        NeedVoice = false;
    }

    protected override void SuperStart()
    {
        var itemDic = DressupTemplate.Dic();
        var itemLocationDic = new Dictionary<Pony.LocationDressUp, List<int>>();
        // Locations 1 to 9 each get a list; an item whose Type falls outside that range throws on
        // lookup.
        for(int i = 1; i < 10; i++) {
            itemLocationDic.Add((Pony.LocationDressUp)i, new List<int>());
        }

        foreach(var v in itemDic) {
            itemLocationDic[(Pony.LocationDressUp)v.Value.Type].Add(int.Parse(v.Key));
        }

        for(int i = 1; i < 10; i++) {
            Pony.LocationDressUp location = (Pony.LocationDressUp)i;
            // Integer Random.Range excludes the upper bound, so any index of the list can be
            // picked; a location with no items throws here.
            LoadNewDress(location, itemLocationDic[location][Random.Range(0, itemLocationDic[location].Count)]);
        }
    }
}
