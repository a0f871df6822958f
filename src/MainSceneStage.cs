using UnityEngine;
using TORVILOR;

/// <summary>
/// One stage of the island scene, a component on the MainScene's object. MainScene sets Main, calls Init
/// once, and hands OnStageEnter, OnStageUpdate and OnStageExit to its StagePerformer.
/// </summary>
public class MainSceneStage : MonoBehaviour
{
    public MainScene Main { get; set; }

    public virtual void Init()
    {
    }

    public virtual void OnStageEnter(Stage stage)
    {
    }

    public virtual void OnStageUpdate(Stage stage)
    {
    }

    public virtual void OnStageExit(Stage stage)
    {
    }
}
