// The intro movie, watched to its end or skipped.
using UnityEngine;
using Xunit;

public class TitleCgTests : GameTest
{
	[Fact]
	public void MovieEndGoesToSelectAndRemembersIt()
	{
		Player.LoadScene("TitleCg");
		Assert.Contains("sound: CG_001", Lines);
		// Before the movie has once ended, a tap on the cover doesn't bring up Skip.
		Player.Tap("EventCover");
		Assert.Contains("alpha 0", Player.Command("show Skip"));
		Player.Wait(1);
		Assert.Equal(new[] { "scene: TitleCg", "scene: LoadingScene", "scene: Select" }, Lines.FindAll(l => l.StartsWith("scene: ")).ToArray());
		Assert.Equal(1, PlayerPrefs.GetInt("CG_Showed", 0));
	}

	[Fact]
	public void SkipAfterTheMovieHasOnceEnded()
	{
		PlayerPrefs.SetInt("CG_Showed", 1);
		Player.LoadScene("TitleCg");
		Player.Tap("EventCover");
		Assert.Contains("alpha 1", Player.Command("show Skip"));
		Lines.Clear();
		Player.Tap("Skip");
		Assert.Equal(new[] { "sound: button", "scene: LoadingScene", "scene: Select" }, Lines.FindAll(l => l.StartsWith("sound: ") || l.StartsWith("scene: ")).GetRange(0, 3).ToArray());
	}
}
