// Stand-in for the Unity player: the program's entry point (placeholder until the player lands).
public static class Player
{
	public static void Main(string[] args)
	{
	}

	// A fresh process, for tests.
	public static void Restart()
	{
	}
}
