/// <summary>
/// Holds an int in a class so holders share one changeable value.
/// </summary>
public class RefInt
{
	public int i;

	public RefInt( int value )
	{
		i = value;
	}
}
