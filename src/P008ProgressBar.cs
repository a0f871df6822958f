/*
 * A top-screen bar that fills with the player's progress along x between a start marker and an end
 * marker. SetData must be called before the first Update, which reads all three objects every
 * frame. Start empties the bar and parks it off-screen at y 200; Show and Hide slide it to 0 and
 * back.
 */
using UnityEngine;
using DG.Tweening;

public class P008ProgressBar : MonoBehaviour
{
    #region > ----- 字段

    protected UISprite mValueSpr;
    protected GameObject mPlayer;
    protected GameObject mStartPoint;
    protected GameObject mEndPoint;

    #endregion

    #region > ----- 静态方法

    public static P008ProgressBar Generate()
    {
        GameObject tGo = WJUtils.InstantiatePrefab("UI/Game/Prefabs/P008/ProgressBar", GameObject.Find("UI Root/Screen_Top"), true);
        return tGo.AddComponent<P008ProgressBar>();
    }

    #endregion


    #region > ----- 事件

    void Start()
    {
        mValueSpr = WJUtils.FindComponent<UISprite>(this.gameObject, "front");
        mValueSpr.fillAmount = 0;

        this.transform.localPosition = new Vector3(0,200,0);
    }


    void Update()
    {
        float tPercent = 0;
        // For example, start x 0, end x 100 and player x 25 give 0.25. Clamping holds positions
        // before the start at 0 and past the end at 1.
        tPercent = (mPlayer.transform.position.x - mStartPoint.transform.position.x) / (mEndPoint.transform.position.x - mStartPoint.transform.position.x);
        tPercent = Mathf.Clamp(tPercent, 0f, 1f);
        mValueSpr.fillAmount = tPercent;
    }

    #endregion


    #region > ----- 方法

    public void SetData(GameObject player, GameObject startPoint, GameObject endPoint)
    {
        mPlayer = player;
        mStartPoint = startPoint;
        mEndPoint = endPoint;
    }


    public void Show()
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(0, 0.6f).SetEase(Ease.OutBack);
    }

    public void Hide()
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(200, 0.6f).SetEase(Ease.InBack);
    }

    #endregion
}
