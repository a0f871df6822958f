/*
 * A particle obstacle: when hit, it drops its collider like any obstacle and stops its own
 * particle system.
 */
using UnityEngine;

public class P008ParticleObs : P008Obstacle
{
    #region > ----- 静态方法

    public new static P008ParticleObs Create(string obsKey, GameObject parent)
    {
        return P008Obstacle.Create<P008ParticleObs>(obsKey, parent);
    }

    #endregion


    #region > ----- 事件

    protected override void OnLeaveMap()
    {
        base.OnLeaveMap();
        this.particleSystem.Stop();
    }

    #endregion
}
