/*
 * A contract that supplies a session timeout in whole minutes.
 */
namespace TELDEVIA.Fusion.Security.Interfaces
{
	public interface ISessionTimeout
	{
		int GetSessionTimeoutMinutes();
	}
}
