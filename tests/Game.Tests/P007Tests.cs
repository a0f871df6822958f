// J25: the P007 story cutscene, then candy archery.
using System;
using UnityEngine;
using Xunit;

public class P007Tests : GameTest
{
	string[] Scenes()
	{
		return Lines.FindAll(l => l.StartsWith("scene: ")).ToArray();
	}

	[Fact]
	public void TheGameBoxPlaysTheStoryAndATapGoesOnToTheGame()
	{
		UserData.Instance.SetValue("P001_game_completed", true);
		PlayerPrefs.SetString("[LastLoginTimes]", (DateTime.Now.Ticks / TimeSpan.TicksPerSecond).ToString());
		Player.LoadScene("Main");
		GameObject.Find("PBase").GetComponent<MainScene>().PData.GameBox.Open(true);
		Player.Wait(1);
		Lines.Clear();
		Player.Tap("Screen_Top/GameEnterBox/Root/P007");
		Player.Wait(1);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P007Story" }, Scenes());
		Assert.Contains("sound: BGM_002", Lines);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<Pony>());
		Player.Tap("UI Root/Story Event Mask");
		Player.Wait(0.5f);
		Assert.Equal(new[] { "scene: LoadingScene", "scene: P007Story", "scene: LoadingScene", "scene: P007" }, Scenes());
	}

	[Fact]
	public void TheStoryEndsByItselfWhenItsAnimationEndsOnTheSelectedPony()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		Application.LoadLevel("P007Story");
		EngineLoop.Step();
		// the scene's animation controller, aimed at the pony placeholder
		GameObject controller = new GameObject("PonyController");
		controller.transform.parent = GameObject.Find("Art").transform;
		AniEventReceiver receiver = controller.AddComponent<AniEventReceiver>();
		receiver.BehaviourTarget = GameObject.Find("Pony");
		controller.animation.Play("story");
		Player.Wait(0.5f);
		Assert.Equal(1002, receiver.BehaviourTarget.GetComponent<Pony>().Key);
		Assert.Equal(new[] { "scene: P007Story" }, Scenes());
		Player.Wait(1);
		Assert.Equal(new[] { "scene: P007Story", "scene: LoadingScene", "scene: P007" }, Scenes());
	}
}
