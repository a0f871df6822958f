/*
 * A fence obstacle: when hit, it drops its collider and SpeedUp child like any obstacle, then
 * plays its raceMiss_05_i animation clip.
 */
using UnityEngine;

public class P008FenceObs : P008Obstacle
{
    #region > ----- 静态方法

    public new static P008FenceObs Create(string obsKey, GameObject parent)
    {
        return P008Obstacle.Create<P008FenceObs>(obsKey, parent);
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
        this.animation.Play("raceMiss_05_i");
    }

    #endregion
}
