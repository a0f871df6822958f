/*
 * A dress-up character whose key comes from its GameObject name, and whose experience, level, worn
 * dresses and dress hues are stored in GameManager under that key. Static Create and Replace build
 * one from the prefab named by PonyTemplate, and Replace puts it in an existing object's place. On
 * Awake it looks up its tail, dress anchor points, face and tattoo materials and clothing objects,
 * then equips each stored dress through PutonDress. PutonDress removes the old item, loads either
 * the default or the chosen dress, saves the choice and re-tints the materials collected for
 * colourable dresses. Body animations are mirrored on equipped wings, which can also play a
 * matching voice sound.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class Pony : Entity {
    /// <summary>
    /// Default key until Awake replaces it with the number parsed from the GameObject name; a name
    /// that is not an integer makes int.Parse throw.
    /// </summary>
    protected int mKey = 1001;
    public int Key {
        get {return mKey;}
    }
    /// <summary>
    /// Experience and level are kept in GameManager under this pony's key, so every Pony instance
    /// with the same key shares them.
    /// </summary>
    public int Exp {
        get {return mGM.QueryPonyExp(mKey);}
        set {
            mGM.SetPonyExp(mKey, value);
        }
    }
    public int Level {
        get {return mGM.QueryPonyLevel(mKey);}
    }
    public bool NeedVoice {
        get;
        set;
    }
    /// <summary>
    /// Values start at 1 and Count marks the end, so a loop from 1 to Count - 1 visits every
    /// location; DressupTemplate.Type is compared against these numbers.
    /// </summary>
    public enum LocationDressUp {
        Clothes = 1,
        EyesLash,
        Eyes,
        EyesShadow,
        Anklets,
        Hat,
        Tattoo,
        Shoes,
        Wings,

        Count
    }
    /// <summary>
    /// The key must be set before SuperAwake, because SuperAwake loads the stored dresses for that
    /// key.
    /// </summary>
    void Awake() {
        mKey = int.Parse(name);
        NeedVoice = true;

        SuperAwake();
    }

    // Use this for initialization
    void Start() {
        SuperStart();
    }

    void OnDestroy () {
        SuperDestroy();
    }

    #region "Create instance"
    protected static T Create<T>(int key, GameObject parent) where T : Pony {
        string keyStr = key.ToString();
        GameObject go;
        go = WJUtils.InstantiatePrefab(PonyTemplate.Tem(keyStr).PrefabPathName, parent, false);
        // The name is set before the component is added because Awake reads the key from it.
        go.name = keyStr;
        return go.AddComponent<T>();
    }
    protected static T Replace<T>(int key, GameObject go) where T : Pony {
        // The new pony takes the old object's parent and local transform, and then the old object
        // is destroyed.
        T pony = Create<T>(key, go.transform.parent.gameObject);
        pony.transform.localPosition = go.transform.localPosition;
        pony.transform.localScale = go.transform.localScale;
        pony.transform.localRotation = go.transform.localRotation;

        Object.Destroy(go);
        return pony;

    }
    public static Pony Create(int key, GameObject parent) {
        return Pony.Create<Pony>(key, parent);
    }
    public static Pony Replace(int key, GameObject go) {
        return Pony.Replace<Pony>(key, go);
    }
    public static Pony Create(GameObject parent) {
        GameManager gm = Singleton<GameManager>.Instance;
        return Pony.Create(gm.SelectPonyKey, parent);
    }
    public static Pony Replace(GameObject go) {
        GameManager gm = Singleton<GameManager>.Instance;
        return Pony.Replace(gm.SelectPonyKey, go);
    }
    #endregion
    protected virtual void SuperAwake() {
        // mGM and the lookups built below must all exist before InitDresses, because its
        // PutonDress calls use the tail, anchors, materials, clothes and wing mapping.
        mGM = Singleton<GameManager>.Instance;
        mWingsAniMappingDic = WingsAniMappingTemplate.Dic();

        InitPonyTail();
        InitPonyLevel();
        InitBindLocations();
        InitLocationMaterialDic();
        InitClothes();
        InitDresses();

        InitShadow();
    }
    protected virtual void SuperStart() {

    }
    protected virtual void SuperDestroy() {
        StopLastVoiceSound();
    }

    
    /// <summary>
    /// Maps each location to the worn dress key: -1 means the pony's default item, and -100 marks a
    /// location that has not been loaded yet.
    /// </summary>
    protected System.Collections.Generic.Dictionary<LocationDressUp, int> mCurrentDresses;
    /// <summary>
    /// Maps each dress key to the materials tinted for it. Entries are filled only for dresses
    /// whose template has IsNeedShowColorBox, are added as items load and are never removed.
    /// </summary>
    protected System.Collections.Generic.Dictionary<int, List<Material>> mAllDressesMatrials = new Dictionary<int, List<Material>>();
    protected GameManager mGM;

    protected Dictionary<string, GameObject> mClothes;
    protected Dictionary<LocationDressUp, Material> mLocationMaterials;
    /// <summary>
    /// Anchor objects for each bound location. Shoes have four anchors and the other locations have
    /// one, and each anchor holds adjust nodes that carry the item instances.
    /// </summary>
    protected Dictionary<LocationDressUp, List<GameObject>> mBindLocations;

    protected Entity mCurrentWings;
    protected string mCurrentAniName = string.Empty;
    protected Dictionary<string, WingsAniMappingTemplate> mWingsAniMappingDic;
    protected GameObject mPonyTail;

    protected GameObject mShadow;

    protected override void OnTick() {
        base.OnTick();
    }
    protected void InitPonyTail() {
        mPonyTail = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "CH_Tail");
    }

    protected void InitBindLocations() {
        mBindLocations = new Dictionary<LocationDressUp, List<GameObject>>();
        List<GameObject> listGo;

        listGo = new List<GameObject>();
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_Hat"));
        mBindLocations.Add(LocationDressUp.Hat, listGo);

        listGo = new List<GameObject>();
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_anklets"));
        mBindLocations.Add(LocationDressUp.Anklets, listGo);

        listGo = new List<GameObject>();
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_wings"));
        mBindLocations.Add(LocationDressUp.Wings, listGo);


        listGo = new List<GameObject>();
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_shoes_01"));
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_shoes_02"));
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_shoes_03"));
        listGo.Add(WJUtils.FindGameObjectByNameInAllChildren(gameObject, "location_shoes_04"));
        mBindLocations.Add(LocationDressUp.Shoes, listGo);
    }

    protected void InitLocationMaterialDic() {
        Renderer r;
        // Renderer.materials gives this renderer its own material copies, so texture changes
        // affect only this pony.
        r = WJUtils.FindGameObjectByName(gameObject, "CH_01").renderer;
        mLocationMaterials = new Dictionary<LocationDressUp, Material>();
        
        mLocationMaterials.Add(LocationDressUp.EyesLash, r.materials[0]);
        mLocationMaterials.Add(LocationDressUp.Eyes, r.materials[1]);
        mLocationMaterials.Add(LocationDressUp.Tattoo, r.materials[4]);
        mLocationMaterials.Add(LocationDressUp.EyesShadow, r.materials[3]);
    }

    protected void InitClothes() {
        Dictionary<string, DressupTemplate> dic = DressupTemplate.Dic();
        mClothes = new Dictionary<string, GameObject>();
        
        foreach (KeyValuePair<string, DressupTemplate> pair in dic) {
            // Each clothing item already exists in the model as a child object; it is found by the
            // template's ResName and keyed by the template key string.
            if (pair.Value.Type == (int)LocationDressUp.Clothes) {
                mClothes.Add(pair.Key, 
                             WJUtils.FindGameObjectByNameInAllChildren(
                                        gameObject, pair.Value.ResName));
            }
        }
    }

    protected void InitDresses() {
        mCurrentDresses = new Dictionary<LocationDressUp, int>();
        for (int i = 1; i < (int)LocationDressUp.Count; i++) {
            // Seeding -100 makes PutonDress see a change, so it loads the stored dress, including
            // the default -1.
            mCurrentDresses.Add((LocationDressUp)i, -100);
            PutonDress((LocationDressUp)i, mGM.QueryDress(Key, (LocationDressUp)i));
        }
    }

    protected void InitShadow() {
        // The shadow starts fully transparent; ShowShadow fades it in to 0.2 alpha.
        mShadow = WJUtils.InstantiatePrefab("Entities/Decoration/Prefab/P003_shadow", gameObject, true);
        mShadow.transform.localScale = new Vector3(1.2f, 1f, 1.6f);
        mShadow.renderer.material.color = new Color(1f, 1f, 1f, 0);
    }

    protected void InitPonyLevel() {
        // Reads the stored experience and passes it back through the Exp setter, so
        // GameManager.SetPonyExp receives the current value once at start.
        Exp = mGM.QueryPonyExp(mKey);
    }
    public override void PlayAnimation(string name, WrapMode wm, float fadelength, float maxAniCompletedProcess = 0.9f) {
        base.PlayAnimation(name, wm, fadelength, maxAniCompletedProcess);
        // The name is kept so that wings equipped later can start the matching wing animation.
        mCurrentAniName = name;
        PlayWingsAni();
    }

    protected void PlayWingsAni() {
        if (mCurrentWings != null && mCurrentAniName != string.Empty) {
            StopLastVoiceSound();
            // Every body animation played while wings are worn needs an entry here, or the
            // dictionary lookup throws.
            WingsAniMappingTemplate wt = mWingsAniMappingDic[mCurrentAniName];
            mCurrentWings.PlayAnimation(wt.WingsAnimation, WrapMode.Loop, 0.3f, 0.9f);
            if (NeedVoice && wt.SoundID != string.Empty) {
                // The sound id is kept so that the next wing animation or OnDestroy can stop it.
                mLastVoiceSoundID = Common.PlaySoundEffect(wt.SoundID);
            }
        }
    }

    protected void RemoveDress(LocationDressUp location) {
        switch (location) {
            case LocationDressUp.Clothes:
            // Clothes are hidden rather than destroyed, and the tail is shown again until a loaded
            // dress says otherwise.
            foreach (KeyValuePair<string, GameObject> pair in mClothes) {
                if (pair.Value.activeSelf) {
                    pair.Value.SetActive(false);
                }
            }
            if (!mPonyTail.activeSelf) {
                mPonyTail.SetActive(true);
            }
                break;
            case LocationDressUp.EyesLash:
            case LocationDressUp.Eyes:
            case LocationDressUp.EyesShadow:
            case LocationDressUp.Tattoo:

                mLocationMaterials[location].mainTexture = null;
                break;
            case LocationDressUp.Anklets:
            case LocationDressUp.Hat:
            case LocationDressUp.Shoes:

            case LocationDressUp.Wings:
                List<GameObject> bindLocationGo;
                bindLocationGo = mBindLocations[location];
                for (int i = 0; i < bindLocationGo.Count; i++) {
                    Transform child;
                    child = bindLocationGo[i].transform;
                    // The hierarchy is anchor, then adjust node, then item: the first child of
                    // each adjust node is hidden and kept for reuse by LoadDress.
                    for (int j = 0; j < child.childCount; j++) {
                        if (child.GetChild(j).childCount != 0) {
                            GameObject go = child.GetChild(j).GetChild(0).gameObject;
                            if (go.activeSelf) {
                                go.SetActive(false);
                            }
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Records a material for tinting once per dress. It ignores dresses without a colour box and
    /// materials that are already listed.
    /// </summary>
    protected void InsertMaterialInDressesMaterial(int dressKey, Material mat) {
        DressupTemplate dt = DressupTemplate.Tem(dressKey.ToString());
        if (dt.IsNeedShowColorBox) {
            if (!mAllDressesMatrials.ContainsKey(dressKey)) {
                List<Material> newMaterial = new List<Material>();
                newMaterial.Add(mat);
                mAllDressesMatrials.Add(dressKey, newMaterial);
            } else {
                if (!mAllDressesMatrials[dressKey].Contains(mat)) {
                    mAllDressesMatrials[dressKey].Add(mat);
                }
            }
        }
    }

    protected void LoadDress(LocationDressUp location, string dressKey, string resName, string locationAdjust, bool needShowTail = false) {
        switch (location) {
            case LocationDressUp.Clothes:
            // An empty key comes from LoadDefaultDress, so default clothes leave every outfit
            // hidden and the tail shown by RemoveDress.
            if (dressKey != string.Empty) {
                mClothes[dressKey].SetActive(true);
                // renderer.material gives this object its own material instance, and
                // SetDressHueIndex later tints that instance.
                InsertMaterialInDressesMaterial(int.Parse(dressKey), mClothes[dressKey].renderer.material);
                mPonyTail.SetActive(needShowTail);
            }
                break;
            case LocationDressUp.EyesLash:
            case LocationDressUp.Eyes:
            case LocationDressUp.EyesShadow:
            case LocationDressUp.Tattoo:
            if (resName != string.Empty) {
                mLocationMaterials[location].mainTexture = Resources.Load<Texture>(resName);
            }
            if (dressKey != string.Empty) {
                InsertMaterialInDressesMaterial(int.Parse(dressKey), mLocationMaterials[location]);
            }
                break;
            case LocationDressUp.Anklets:
            case LocationDressUp.Hat:
            case LocationDressUp.Shoes:
            case LocationDressUp.Wings:
            if (resName != string.Empty) {
                List<GameObject> bindLocationGo;
                bindLocationGo = mBindLocations[location];
                for (int i = 0; i < bindLocationGo.Count; i++) {
                    GameObject go = bindLocationGo[i];
                    go = WJUtils.FindGameObjectByName(go, locationAdjust);
                    // A node that holds an instance from an earlier load has its first child
                    // reactivated; only an empty node gets a new instance of resName.
                    if (go.transform.childCount > 0) {
                        go = go.transform.GetChild(0).gameObject;
                        go.SetActive(true);
                    } else {
                        go = WJUtils.InstantiatePrefab(resName, go, true);
                    }
                    // Only the wings follow the body animations.
                    if (location == LocationDressUp.Wings) {
                        mCurrentWings = go.GetComponent<Entity>();
                        if (mCurrentWings == null) {
                            mCurrentWings = go.AddComponent<Entity>();
                        }
                        // Starts the wing animation that matches the body animation already
                        // playing.
                        PlayWingsAni();
                    }
                    if (dressKey != string.Empty && go.renderer != null) {
                        InsertMaterialInDressesMaterial(int.Parse(dressKey), go.renderer.material);
                    }
                }
            }
                break;
        }
    }

    protected void LoadDefaultDress(LocationDressUp location) {
        // Default items are keyed by pony and location number; for example, pony 1001 wearing its
        // default hat (Hat = 6) reads "1001:6".
        DefaultDressupTemplate dt = DefaultDressupTemplate.Tem(mKey.ToString() + ":" + ((int)location).ToString());
        // The empty dress key keeps default items out of mAllDressesMatrials, so they are never
        // tinted.
        LoadDress(location, string.Empty, dt.ResName, dt.LocationAdjust);
    }

    protected void LoadNewDress(LocationDressUp location, int dressKey) {
        DressupTemplate dt = DressupTemplate.Tem(dressKey.ToString());
        LoadDress(location, dressKey.ToString(), dt.ResName, dt.LocationAdjust, dt.NeedShowTail);
    }

    public void PutonDress(LocationDressUp location, int dressKey) {
        // Re-equipping the dress already worn does nothing, so the save and the hue update are
        // skipped too.
        if (mCurrentDresses[location] == dressKey) {
            return;
        }
        RemoveDress(location);
        if (dressKey == -1) {
            LoadDefaultDress(location);
        } else {
            LoadNewDress(location, dressKey);
        }
        mGM.SetDress(Key, location, dressKey);
        // mCurrentDresses must be updated before SetDressHueIndex, which reads it to find the
        // dress to tint.
        mCurrentDresses[location] = dressKey;
        SetDressHueIndex(location, QueryDressHueIndex(location));
    }

    public void TakeoffDress(LocationDressUp location) {
        PutonDress(location, -1);
    }

    public void SetDressHueIndex(LocationDressUp location, int hueIndex) {
        int dressKey = mCurrentDresses[location];
        if (dressKey != -1) {
            DressupTemplate dt = DressupTemplate.Tem(dressKey.ToString());
            if (dt.IsNeedShowColorBox) {
                // Relies on LoadDress having recorded a material for this dress; otherwise this
                // lookup throws.
                List<Material> colorfulMaterials = mAllDressesMatrials[dressKey];
                for (int i = 0; i < colorfulMaterials.Count; i++) {
                    int HUE = DressColorTemplate.Tem(hueIndex.ToString()).HUE;
                    // A negative HUE means no tint: the colour is white and _HueFactor is -1.
                    // Otherwise the colour comes from Hue2RGB and _HueFactor is 1.
                    if (HUE < 0) {
                        colorfulMaterials[i].color = Color.white;
                        colorfulMaterials[i].SetFloat("_HueFactor", -1);
                    } else {
                        colorfulMaterials[i].color = WJUtils.Hue2RGB(HUE, 1f);
                        colorfulMaterials[i].SetFloat("_HueFactor", 1);
                    }
                }
                // The hue is saved per pony and per dress, so switching back to a dress restores
                // its colour through PutonDress.
                mGM.SetDressHueIndex(mKey, dressKey, hueIndex);
            }
        }
    }
    public int QueryDress(LocationDressUp location) {
        return mCurrentDresses[location];
    }
    public int QueryDressHueIndex(LocationDressUp location) {
        return mGM.QueryDressHueIndex(mKey, mCurrentDresses[location]);
    }

    public void HideShadow(float duration = 0.3f) {
        // Killing the running tween first stops a ShowShadow fade from carrying on after this fade
        // starts.
        mShadow.renderer.material.DOKill();
        mShadow.renderer.material.DOColor(new Color(1f, 1f, 1f, 0), duration).OnComplete(() => {
            mShadow.SetActive(false);
        });
    }
    public void ShowShadow() {
        // The shadow is activated before fading in so the fade can be seen. DOKill also drops a
        // pending HideShadow callback, so that callback cannot deactivate the shadow afterwards.
        mShadow.SetActive(true);
        mShadow.renderer.material.DOKill();
        mShadow.renderer.material.DOColor(new Color(1f, 1f, 1f, .2f), 0.3f);
    }
    protected int mLastVoiceSoundID = -1;
    public void StopLastVoiceSound() {
        // -1 means no voice is playing; the id is reset either way.
        if (mLastVoiceSoundID != -1) {
            Common.StopSoundEffect(mLastVoiceSoundID);
        }
        mLastVoiceSoundID = -1;
    }
}
