using UnityEngine;

/// <summary>
/// Root script of the scene "LoadingScene": once that scene is up, it loads the scene asked for.
/// </summary>
public class LoadingScene : MonoBehaviour
{
	/// <summary>
	/// The scene to load after the loading scene.
	/// </summary>
	public static string sNextScene;

	public static void GotoScene(string sceneName)
	{
		sNextScene = sceneName;
		PBase.IsLoading = true;
		Application.LoadLevel("LoadingScene");
	}

	private void Start()
	{
		PBase.IsLoading = false;
		Application.LoadLevel(sNextScene);
	}
}
