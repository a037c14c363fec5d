/*
 * Declares a password check that returns whether the given password was accepted.
 */
namespace TELDEVIA.Fusion.Admin.Interfaces.Managers
{
    public interface ISecurityManager
    {
        bool TryPassword(string password);
    }
}
