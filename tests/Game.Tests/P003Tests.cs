// J21: the cooking game P003: candies dragged onto the board, the pony eating them, and LBCuttingTool's mesh cut.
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
		for (int id = 1; id <= 3; id++)
		{
			Assert.DoesNotContain("log: Eat Food !!!!!!", Lines);
			Drag(Candy(id), Find(Board).transform.position);
			Player.Wait(0.5f);
		}
		Assert.Contains("log: Eat Food !!!!!!", Lines);
		Assert.True(Object.FindObjectOfType<P003Pony>().animation.IsPlaying("eat"));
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

	// A unit cube: its corners, two triangles a face.
	static Mesh Cube()
	{
		Mesh mesh = new Mesh();
		Vector3[] corners = new Vector3[8];
		for (int i = 0; i < 8; i++)
		{
			corners[i] = new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f);
		}
		mesh.vertices = corners;
		mesh.triangles = new int[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		return mesh;
	}

	[Fact]
	public void TheCuttingToolCutsACubeIntoTwoPartsOnEitherSideOfThePlane()
	{
		GameObject cube = new GameObject("Cube");
		cube.AddComponent<MeshFilter>().mesh = Cube();
		cube.AddComponent<MeshCollider>();
		cube.AddComponent<LBCuttingTool>();
		EngineLoop.Step();
		Plane plane = new Plane(new Vector3(1, 1, 0.5f), new Vector3(0.1f, 0, 0));
		GameObject back, front;
		cube.GetComponent<LBCuttingTool>().Cut(plane, out back, out front);
		Assert.False(cube);
		int onPlane = 0;
		foreach (GameObject part in new[] { back, front })
		{
			Mesh mesh = part.GetComponent<MeshFilter>().mesh;
			Assert.Same(mesh, part.GetComponent<MeshCollider>().sharedMesh);
			Assert.True(mesh.triangles.Length >= 12);
			foreach (Vector3 v in mesh.vertices)
			{
				float d = plane.GetDistanceToPoint(v);
				Assert.True(part == back ? d < 1e-5f : d > -1e-5f);
				if (Mathf.Abs(d) < 1e-5f) onPlane++;
			}
			// Each part keeps its side's corners of the cube.
			Assert.Equal(part == back ? -0.5f : 0.5f, part == back ? mesh.bounds.min.x : mesh.bounds.max.x, 5);
		}
		Assert.True(onPlane >= 6);
	}
}
