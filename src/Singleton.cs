
/// <summary>
/// One instance per type, made on first use and shared by the whole process.
/// </summary>
public class Singleton<T> where T : class, new()
{
	protected static T msInstance;

	public static T Instance
	{
		get
		{
			if (msInstance == null) {
				msInstance = new T();
			}
			return msInstance;
		}
	}
}
