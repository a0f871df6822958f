
namespace TORVILOR
{
	/// <summary>
	/// Marks a data package sent to or received from the server.
	/// </summary>
	public interface INetPackage
	{
	}
}
