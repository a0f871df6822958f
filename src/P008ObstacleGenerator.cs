/*
 * A scene marker that spawns one randomly chosen obstacle under itself when play starts, picked
 * from a semicolon-separated key list, and shifts itself sideways by up to RandomDis. The
 * template's Type selects the class: 1 fence, 2 particle, 3 cloud, 4 banana; any other type spawns
 * nothing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class P008ObstacleGenerator : MonoBehaviour
{
    #region > ----- 字段

    public string ObstacleKeys = string.Empty;

    public float RandomDis;

    #endregion


    #region > ----- 事件

    void Awake()
    {
        // ExecuteInEditMode makes Awake run in the editor as well; this guard limits spawning to
        // play mode.
        if (!Application.isPlaying)
            return;
        string tKey = ObstacleKeys;
        string[] tSplitKeys = tKey.Split(';');
        string tObsKey = string.Empty;
        if (tSplitKeys.Length > 0)
            tObsKey = tSplitKeys[Random.Range(0, tSplitKeys.Length)];
        gameObject.transform.position += Vector3.left * Random.Range(-RandomDis,RandomDis);
        // An empty ObstacleKeys splits into a single empty key, so the marker destroys itself.
        if (tObsKey != string.Empty)
        {
            P008ObstacleTemplate tTem = P008ObstacleTemplate.Tem(tObsKey);
            switch (tTem.Type)
            { 
                case 1:
                    P008FenceObs.Create(tObsKey, this.gameObject);
                    break;
                case 2:
                    P008ParticleObs.Create(tObsKey, this.gameObject);
                    break;
                case 3:
                    P008CloudObs.Create(tObsKey, this.gameObject);
                    break;
                case 4:
                    P008Banana.Create(tObsKey, this.gameObject);
                    break;
            }
        }
        else
            Destroy(this.gameObject);
    }

    #endregion
}
