/*
 * Declares a single synchronous, parameterless call with no return value.
 */
namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IForegroundWindowService
    {
        void StealForegroundWindowPrivileges();
    }
}
