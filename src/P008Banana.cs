/*
 * A banana obstacle that reuses the fence obstacle's hit behaviour unchanged, built from its table
 * key by the generic obstacle factory.
 */
using UnityEngine;

public class P008Banana : P008FenceObs
{
    #region > ----- 静态方法

    public new static P008Banana Create(string obsKey, GameObject parent)
    {
        return P008Obstacle.Create<P008Banana>(obsKey, parent);
    }

    #endregion


    #region > ----- 事件

    protected override void SuperStart()
    {
        base.SuperStart();
    }

    protected override void OnLeaveMap()
    {
        base.OnLeaveMap();
    }

    #endregion
}
