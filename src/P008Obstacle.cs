/*
 * Base for race obstacles, each built from a numeric key that names both the spawned GameObject
 * and its row in the obstacle template table. Create instantiates the template's prefab and names
 * it with the key before adding the component, because Awake parses that name back into Key and
 * Template. Replace does the same in another object's place and copies that object's local
 * transform. HitMe triggers OnLeaveMap, which subclasses extend with their own visuals.
 */
using UnityEngine;

public class P008Obstacle : MonoBehaviour
{
    #region > ----- 字段

    public int Key;
    public P008ObstacleTemplate Template;

    #endregion


    #region > ----- 静态方法

    public static T Create<T>(string obsKey, GameObject parent) where T : P008Obstacle
    {
        //创建物体
        P008ObstacleTemplate tTem = P008ObstacleTemplate.Tem(obsKey);
        GameObject tGo = WJUtils.InstantiatePrefab(tTem.PrefabPath, parent, true);
        tGo.name = obsKey;
        return tGo.AddComponent<T>();
    }

    public static T Replace<T>(string obsKey, GameObject replaceObj) where T : P008Obstacle
    {
        T tScript = P008Obstacle.Create<T>(obsKey, replaceObj.transform.parent.gameObject);
        tScript.transform.localPosition = replaceObj.transform.localPosition;
        tScript.transform.localScale = replaceObj.transform.localScale;
        tScript.transform.localRotation = replaceObj.transform.localRotation;
        Destroy(replaceObj);
        return tScript;
    }

    #endregion


    #region > ----- 事件

    private void Awake()
    {
        // A name that is not an integer makes int.Parse throw, so the object must be named before
        // this component is added.
        Key = int.Parse(this.name);
        Template = P008ObstacleTemplate.Tem(Key.ToString());
        this.gameObject.layer = LayerMask.NameToLayer("Obstacle");

        SuperAwake();
    }

    private void Start()
    {
        SuperStart();
    }

    private void Update()
    {
        SuperUpdate();
    }

    protected virtual void SuperStart()
    { 
    
    }

    protected virtual void SuperAwake()
    {
    
    }

    protected virtual void SuperUpdate()
    {
        
    }

    protected virtual void OnLeaveMap()
    {
        // Removing the collider stops the obstacle from colliding again after it has been hit.
        Destroy(this.collider);
        GameObject tSpeedUp = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SpeedUp");
        if (tSpeedUp != null)
            Destroy(tSpeedUp);
    }

    #endregion


    #region > ----- 公共方法

    public void HitMe(bool needSound)
    {
        OnLeaveMap();
        if(needSound)
            Common.PlaySoundEffect(Template.TriggerSoundID);
    }
    #endregion
}
