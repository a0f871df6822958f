/*=====================================
 * 名称：LabelFadeInout.cs
 * 描述：自动化的显示被渐变的Label，包括淡入，前D储，淡出三个步骤，可能用到的地方有加状态，制作学校等等
 * ====================================*/

using UnityEngine;
using Holoville.HOTween;

public class LabelFadeInout : MonoBehaviour
{
    public UILabel Label;
    
    //创建1个新的可以fadeout的对象
    protected static LabelFadeInout Create(Transform parent, Vector3 pos, string des)
    {
        // Builds a new object under the parent with a label using a font from Resources.
        GameObject cont = new GameObject("_LabelFadeInout");
        LabelFadeInout lfio = cont.AddComponent<LabelFadeInout>();
        
        WJUtils.AddChild(parent.gameObject, lfio.gameObject, true);
        
        lfio.transform.localPosition = pos;
        lfio.Label = lfio.gameObject.AddComponent<UILabel>();
        lfio.Label.trueTypeFont = Resources.Load<Font>("Font/Berlin");
        lfio.Label.text = des;
        
        return lfio;
    }
	
	//fonsize small 16 middle 32 large 48
	public static void ShowFlyout(Transform parent, Vector3 pos, string des, Vector3 offset, Color color, float duration, int fsize = 32)
	{
		// Alpha goes from 0 to 1 over the first third and back to 0 over the rest, while the label
		// moves by offset over the whole time: with a duration of 3 it fades in for 1 second and
		// out for 2.
		LabelFadeInout lfio = Create(parent, pos, des);
		lfio.Label.fontSize = fsize;
		lfio.Label.color = color;
		lfio.Label.alpha = 0;
		lfio.Label.depth = 999;
		
		HOTween.To(lfio.Label, duration/3f, "alpha", 1, false, EaseType.Linear, 0f);
		HOTween.To(lfio.Label, 2f*duration/3f, "alpha", 0, false, EaseType.Linear, duration/3f);
		HOTween.To(lfio.transform, duration, "localPosition", pos + offset, false, EaseType.Linear, 0f);
		
		// Destroyed 0.1 seconds after all tweens end.
		lfio.gameObject.AddComponent<WJAutoDestroy>().Delay = duration+0.1f;
	}
}
