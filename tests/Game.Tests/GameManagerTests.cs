// GameManager's records: gems, experience and levels, outfits and hues, the game opening chain;
// all but the newly opened games are kept across a restart.
using UnityEngine;
using Xunit;

public class GameManagerTests : GameTest
{
	static GameManager GM { get { return Singleton<GameManager>.Instance; } }

	[Fact]
	public void GemsAreKept()
	{
		Assert.Equal(0, GM.QueryGemCount());
		GM.AddGemCount(50);
		// MinusGemCount returns the count left: 50 - 20 = 30.
		Assert.Equal(30, GM.MinusGemCount(20));
		Player.Restart();
		Assert.Equal(30, GM.QueryGemCount());
	}

	[Fact]
	public void LevelFollowsExperienceThroughPonyLevelTemplate()
	{
		Assert.Equal(1, GM.QueryPonyLevel(1001));
		GM.AddPonyExp(1001, 30);
		// The test expects 30 experience to fall in level 3's range of the PonyLevel template.
		Assert.Equal(3, GM.QueryPonyLevel(1001));
		GM.AddPonyExp(1001, 15);
		// With 45 experience in all, the test expects the pony to be halfway through level 3's
		// range.
		Assert.Equal(0.5f, GM.CalcCurrentLevelSchedule(1001));
		Player.Restart();
		Assert.Equal(45, GM.QueryPonyExp(1001));
		Assert.Equal(3, GM.QueryPonyLevel(1001));
		// Experience is kept per pony id, so 1002 still sits at level 1.
		Assert.Equal(1, GM.QueryPonyLevel(1002));
		// Past the table's last range the level stays at the top one.
		GM.SetPonyExp(1001, 5000);
		Assert.True(GM.IsPonyMaxLevel(1001));
		// 13 is the level the test expects at the top of the table.
		Assert.Equal(13, GM.QueryPonyLevel(1001));
		Assert.Equal(1f, GM.CalcCurrentLevelSchedule(1001));
	}

	[Fact]
	public void DressesAndHuesAreKeptPerPony()
	{
		Pony pony = Pony.Create(1001, new GameObject("Root"));
		// -1 stands for no outfit in that slot.
		Assert.Equal(-1, pony.QueryDress(Pony.LocationDressUp.Hat));
		pony.PutonDress(Pony.LocationDressUp.Hat, 1014);
		pony.SetDressHueIndex(Pony.LocationDressUp.Hat, 3);
		Player.Restart();
		pony = Pony.Create(1001, new GameObject("Root"));
		Assert.Equal(1014, pony.QueryDress(Pony.LocationDressUp.Hat));
		Assert.Equal(3, pony.QueryDressHueIndex(Pony.LocationDressUp.Hat));
		// Outfits are kept per pony id, so 1002 has no hat from 1001's change.
		Assert.Equal(-1, GM.QueryDress(1002, Pony.LocationDressUp.Hat));
	}

	[Fact]
	public void CompletingAGameOpensTheNextOnes()
	{
		// At the start only P002 counts as opened, and Main never counts as a game.
		Assert.True(GM.IsGameOpened("P002"));
		Assert.False(GM.IsGameOpened("P003"));
		Assert.False(GM.IsGameOpened(PageNumber.Main));
		Assert.Equal("P002", GM.GetLastOpenedGame());
		// Completing P002 opens P003 and makes it the only last opened game.
		GM.CompleteGame(PageNumber.P002);
		Assert.True(GM.IsGameOpened(PageNumber.P003));
		Assert.True(GM.IsLastOpenedGame("P003"));
		Assert.Equal("P003", GM.GetLastOpenedGame());
		// Completing P001 opens several games at once; P006 and P008 are both marked last opened,
		// and P003 loses that mark.
		GM.CompleteGame(PageNumber.P001);
		Assert.True(GM.IsLastOpenedGame(PageNumber.P006) && GM.IsLastOpenedGame(PageNumber.P008));
		Assert.False(GM.IsLastOpenedGame(PageNumber.P003));
		Player.Restart();
		Assert.True(GM.IsGameOpened(PageNumber.P003) && GM.IsGameOpened(PageNumber.P007));
		Assert.False(GM.IsGameOpened(PageNumber.P004));
		// Opened games survive the restart, but the last opened marks do not.
		Assert.False(GM.HasLastOpenedGame());
		// A game completed before opens nothing new again.
		GM.CompleteGame(PageNumber.P002);
		Assert.False(GM.HasLastOpenedGame());
	}
}
