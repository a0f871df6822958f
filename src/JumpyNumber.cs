/*=====================================
 * 名称：JumpyNumber.cs
 * 描述：接收一个期望值，并显示一个跳跃的值，跳跃的速度可以定义
 * ====================================*/

using UnityEngine;

//===============================================================================
[RequireComponent(typeof(UILabel))]
public class JumpyNumber : MonoBehaviour
{
    /// <summary>
    /// Target that the shown value steps toward on each tick.
    /// </summary>
    public int ResultValue = 0;//同属性值
    public float TickTime = 0.1f;
    public float JumpyFactor = 0.2f;
    public string PrefixStr = string.Empty;
    public string SuffixStr = string.Empty;
    
    protected int mValue;
    protected float mTickDelta = 0f;
    protected UILabel mValueLab;
    
    void Awake()
    {
        mValueLab = GetComponent<UILabel>();
    }

	void Update()
	{
		mTickDelta += Time.deltaTime;
		// One step per elapsed TickTime; the accumulator resets to 0, so any excess time is
		// dropped.
		if (mTickDelta > TickTime)
		{
			mTickDelta = 0f;
			
			if (ResultValue != mValue)
			{
				int dif = ResultValue - mValue;
				// Step is the gap times JumpyFactor, at least 1, with the gap's sign: from 0 to
				// 100 at 0.2 the steps are 20, then 16; with a factor of at most 1 it never
				// overshoots.
				int incv = Mathf.Max(1, (int)(Mathf.Abs(dif) * JumpyFactor));
				incv *= dif / Mathf.Abs(dif);

				mValue += incv;
				mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;

				if (Common.IsPlaySoundEffect("Common:clock"))
				{
					Common.PlaySoundEffect("Common:clock");
				}
			}
		}
	}
    
    /// <summary>
    /// Shows the value at once, for example setting it to ResultValue skips the counting.
    /// </summary>
    public void SetCurValue(int v)
    {
        mValue = v;
        mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;
    }
}
