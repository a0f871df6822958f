/*
 * A cloud obstacle: when hit, it loses its collider like any obstacle and then emits SnowCloud
 * particles on itself.
 */
using UnityEngine;

public class P008CloudObs : P008Obstacle
{
    public static P008CloudObs Create(string obsKey, GameObject parent)
    {
        return P008Obstacle.Create<P008CloudObs>(obsKey,parent);
    }

    protected override void OnLeaveMap()
    {
        base.OnLeaveMap();
        Common.ShowParticles("SnowCloud", this.gameObject, -1);
    }
}
