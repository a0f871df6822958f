
/// <summary>
/// The pages of the game; each name is also its scene's name and its GameTemplate key.
/// </summary>
public enum PageNumber
{
	TitleCg,
	Select,
	Main,
	P001,
	P002,
	P003,
	P004,
	P005,
	P006,
	P007,
	P008
}
