/*=====================================
 * 名称：Entity.cs
 * 描述：动态游戏物体的基类，有动画，只能循环播放，期间可以调节播放速度，
 *       被碰撞时调用外部Delegate通知外部，播放结束也会调用外部回调
 * ====================================*/

using UnityEngine;

//===============================================================================
public class Entity : MonoBehaviour
{
    /// <summary>
    /// The named variant also passes the clip name, the sender and the completed-pass count.
    /// </summary>
    public delegate void AnimationCompleted();
    public delegate void AnimationCompletedWithName(string name, Entity sender, int loopTimes);
    
    public event AnimationCompleted OnAnimationCompleted; 
    public event AnimationCompletedWithName OnAnimationCompletedWithName; 
    
    /// <summary>
    /// Stored and applied to the current clip; PlayAnimation copies it to each new clip, so the
    /// speed carries across clips.
    /// </summary>
    public float AnimationSpeed
    {
        set
        {
            mAnimationSpeed = value;
            if (animation[mCurrentAnimationName] != null)
            {
                animation[mCurrentAnimationName].speed = mAnimationSpeed;
            }
        }
        
        get
        {
            return mAnimationSpeed;
        }
    }
    
    /// <summary>
    /// Progress as time over length, for example 1.5 of 2 seconds gives 0.75; returns 1 when
    /// nothing is playing.
    /// </summary>
    public float AnimationSchedule
    {
        get
        {
            if (!IsPlaying() || animation[mCurrentAnimationName] == null)
            {
                return 1;
            }
            
            return animation[mCurrentAnimationName].time / animation[mCurrentAnimationName].length;
        }
    }
    
    protected int mLoopTimes = 0;
    protected bool mIsCompleted = false;
    protected string mCurrentAnimationName = string.Empty;
    /// <summary>
    /// Fraction of the clip at which it counts as completed; at the default 0.9 a 2 second clip
    /// completes at 1.8 seconds.
    /// </summary>
    protected float mMaxAniCompletedProcess = 0.9f;
    protected float mAnimationSpeed = 1.0f;
    protected string mDelayAniName = string.Empty;
    protected WrapMode mDelayMode = WrapMode.Loop;
    
    //==================检测当前动画完成了没有并执行特效================================
    private void Update()
    {
        // Subclass hooks run before and after the completion check each frame.
        OnPreTick();
        
        AnimationState aniState = null;
        if (animation != null)
        {
            aniState = animation[mCurrentAnimationName];
        }
        
        if (aniState)
        {
            if (!mIsCompleted)
            {
                // A stopped clip also counts as completed; mIsCompleted latches so events fire
                // once per pass, and mLoopTimes counts passes since the last PlayAnimation.
                if (!animation.IsPlaying(mCurrentAnimationName) ||
                    mMaxAniCompletedProcess <= (aniState.time / aniState.length))
                {
                    mIsCompleted = true;
                    ++mLoopTimes;
                    
                    if (OnAnimationCompleted != null)
                    {
                        OnAnimationCompleted();
                    }
                    
                    if (OnAnimationCompletedWithName != null)
                    {
                        OnAnimationCompletedWithName(mCurrentAnimationName, this, mLoopTimes);
                    }
                    
                    OnNotifyAnimationCompleted(mCurrentAnimationName);
                }
            }
            else
            {
                // Rearms, while the clip still plays, on a loop wrap (time back to 0) or when time runs
                // past length; a clip that has stopped stays completed. One completion per pass.
                if (animation.IsPlaying(mCurrentAnimationName) && (aniState.time == 0f || aniState.time > aniState.length)) //time > length 是对AniLegnthAdjust动画的处理
                {
                    aniState.time = 0f;
                    mIsCompleted = false;
                }
            }
        }
        
        OnTick();
    }

    protected virtual void OnTick()
    {
    }

    protected virtual void OnPreTick()
    {
    }
    
    //动画完成时，触发事件
    protected virtual void OnNotifyAnimationCompleted(string name)
    {
    }
    
    //=======================播放动画===================================
    protected void DelayPlay()
    {
        // Plays with a 0.1 second cross-fade and the default completion fraction.
        PlayAnimation(mDelayAniName, mDelayMode, 0.1f);
    }
    
    public void DelayPlayAnimation(float delay, string name, WrapMode wm)
    {
        mDelayMode = wm;
        mDelayAniName = name;
        // Invoked by method name; a second call before the delay schedules another play, and both
        // use the latest name and mode.
        Invoke("DelayPlay", delay);
    }
    
    /// <summary>
    /// Plays the clip once.
    /// </summary>
    public virtual void PlayAnimation(string name, float fadelength, float maxAniCompletedProcess = 0.9f)
    {
        PlayAnimation(name, WrapMode.Once, fadelength, maxAniCompletedProcess);
    }
    
    public virtual void PlayAnimation(string name, WrapMode wm, float fadelength, float maxAniCompletedProcess = 0.9f)
    {
        if (animation != null)
        {
            animation.CrossFade(name, fadelength);
            mMaxAniCompletedProcess = maxAniCompletedProcess;
            animation[name].wrapMode = wm;
            animation[name].speed = mAnimationSpeed;
            mCurrentAnimationName = name;
            // Each new clip restarts completion tracking and the pass count.
            mIsCompleted = false;
            mLoopTimes = 0;
        }
    }
    
    /// <summary>
    /// Stops every clip; the next Update then treats the current clip as completed if it had not
    /// been.
    /// </summary>
    public virtual void StopAnimation()
    {
        if (animation != null)
        {
            animation.Stop();
        }
    }
    
    public bool IsPlaying()
    {
        return (animation != null) ? animation.isPlaying : false;
    }
    
    public bool IsPlaying(string name)
    {
        return (animation != null) ? animation.IsPlaying(name) : false;
    }
}
