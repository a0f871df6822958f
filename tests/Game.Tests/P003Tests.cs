// The cooking game P003: candies dragged onto the board, the pony eating them, the fruit cut by swipes and the cruet poured over the board.
using UnityEngine;
using Xunit;

public class P003Tests : GameTest
{
	const string Board = "Art/LBDrawingboard/LBDrawingboard_BoxCollider";

	static void LoadP003()
	{
		UserData.Instance.SetValue("P002_game_completed", true);
		Player.LoadScene("P003");
	}

	static P003Candy Candy(int id)
	{
		return System.Array.Find(Object.FindObjectsOfType<P003Candy>(), c => c.Id == id);
	}

	// Drags the candy by the screen distance from it to there.
	static void Drag(P003Candy candy, Vector3 there)
	{
		Vector3 move = Camera.main.WorldToScreenPoint(there) - Camera.main.WorldToScreenPoint(candy.transform.position);
		Player.Drag("Art/" + candy.name, move.x, move.y);
	}

	[Fact]
	public void OnceEveryCandyIsDraggedOntoTheBoardThePonyEatsAndP003IsCompletedBackInMain()
	{
		PlayerPrefs.SetInt("[select_pony_key]", 1002);
		LoadP003();
		Assert.Equal(1002, Object.FindObjectOfType<P003Pony>().Key);
		Assert.Equal(3, Object.FindObjectsOfType<P003Candy>().Length);
		// The idle variation, every 6 s, does not cut the eat clip short: the pony begins to eat just before one.
		P003Pony pony = Object.FindObjectOfType<P003Pony>();
		while (pony.animation["idle"].wrapMode != WrapMode.Once) Player.Wait(EngineLoop.FrameTime);
		float variation = Time.time + 6;
		for (int id = 1; id <= 3; id++)
		{
			Assert.DoesNotContain("log: Eat Food !!!!!!", Lines);
			if (id == 3) Player.Wait(variation - 0.7f - Time.time);
			Drag(Candy(id), Find(Board).transform.position);
			Player.Wait(0.5f);
		}
		Assert.Contains("log: Eat Food !!!!!!", Lines);
		Assert.True(pony.animation.IsPlaying("eat") && Time.time > variation);
		Assert.False(GameManager.Instance.IsGameCompleted(PageNumber.P003));
		Player.Wait(1);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(GameManager.Instance.IsGameCompleted(PageNumber.P003));
		Assert.True(GameManager.Instance.IsGameOpened(PageNumber.P004));
	}

	[Fact]
	public void ACandyDraggedAwayFromTheBoardStaysFreeAndOnTheBoardItSticks()
	{
		LoadP003();
		P003Candy candy = Candy(2);
		string path = "show Art/" + candy.name;
		Drag(candy, candy.transform.position + Vector3.up);
		Player.Wait(1);
		Assert.EndsWith("P003Candy, BoxCollider, Rigidbody, LBDragRigidBody", Player.Command(path));
		Vector3 board = Find(Board).transform.position;
		Drag(candy, board);
		Player.Wait(0.5f);
		// Its physics and collider are gone, and it lies at the board's height (give or take the last step's move).
		Assert.EndsWith("active: Transform, P003Candy", Player.Command(path));
		Assert.InRange(candy.transform.position.y, board.y - 0.2f, board.y + 0.2f);
		Vector3 landed = candy.transform.position;
		Player.Wait(1);
		Assert.Equal(landed, candy.transform.position);
		Assert.DoesNotContain("log: Eat Food !!!!!!", Lines);
	}

	static LBCuttingTool[] Pieces()
	{
		return Object.FindObjectsOfType<LBCuttingTool>();
	}

	[Fact]
	public void ASwipeAcrossTheFruitCutsItInTwoOnTheBoardAndASecondSwipeCutsOneOfThemAgain()
	{
		LoadP003();
		GameObject fruit = Find("Art/PR_FruitPiece01");
		Vector3 at = fruit.transform.position;
		Mesh mesh = fruit.GetComponent<MeshFilter>().mesh;
		Player.Drag("Art/PR_FruitPiece01", 0, 100);
		Assert.False(fruit || mesh);
		// An upward swipe cuts the fruit's left side from its right, and both pieces stay where it lay.
		LBCuttingTool[] pieces = Pieces();
		Assert.Equal(2, pieces.Length);
		Bounds left = pieces[0].GetComponent<MeshFilter>().mesh.bounds, right = pieces[1].GetComponent<MeshFilter>().mesh.bounds;
		if (left.center.x > right.center.x)
		{
			Bounds b = left; left = right; right = b;
		}
		Assert.Equal(0, left.max.x, 4);
		Assert.Equal(0, right.min.x, 4);
		foreach (LBCuttingTool piece in pieces)
		{
			Assert.Equal("PR_FruitPiece01(Clone)", piece.name);
			Assert.Equal(at, piece.transform.position);
		}
		Player.Drag("Art/PR_FruitPiece01(Clone)#1", 100, 0);
		Assert.Equal(3, Pieces().Length);
		// A thin piece cut off a quarter is flung off, wherever the fruit lies, by DiscardForceDir (1, 1, 1) and its
		// unit push off the cut, and is gone 2 s later with its mesh.
		Player.Drag("Art/PR_FruitPiece01(Clone)(Clone)#1", 20, 100);
		LBCuttingTool flung = System.Array.Find(Pieces(), p => p.rigidbody.constraints == RigidbodyConstraints.None);
		Vector3 push = flung.rigidbody.velocity / Time.fixedDeltaTime - Vector3.one;
		Assert.InRange(new Vector2(push.x, push.z).magnitude, 0, 1.001f);
		mesh = flung.GetComponent<MeshFilter>().mesh;
		Player.Wait(2);
		Assert.False(flung || mesh);
	}

	[Fact]
	public void TheCruetDraggedOverTheBoardFollowsTheFingerAndPoursUntilAMomentAfterItStops()
	{
		LoadP003();
		P003Cruet cruet = Object.FindObjectOfType<P003Cruet>();
		Vector3 rest = cruet.transform.position;
		Assert.False(cruet.particleSystem.isPlaying);
		Player.Drag("P003Cruet", -300, 0);
		Assert.True(cruet.particleSystem.isPlaying);
		// It keeps its height, above the board.
		Bounds board = Find(Board).collider.bounds;
		Vector3 over = cruet.transform.position;
		Assert.Equal(rest.y, over.y, 4);
		Assert.InRange(over.x, board.min.x, board.max.x);
		Assert.InRange(over.z, board.min.z, board.max.z);
		Player.Wait(0.1f);
		Assert.False(cruet.particleSystem.isPlaying);
	}
}
