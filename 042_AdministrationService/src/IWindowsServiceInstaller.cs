/*
 * Declares name properties, an initialise step, and install, repair, uninstall, upgrade, start and
 * stop operations that each return an int.
 */
namespace Administration.Service
{
    public interface IWindowsServiceInstaller
    {
        string ServiceName { get; }
        string DisplayName { get; }
        void Initialise();
        int Install();
        int Repair();
        int Uninstall();
        int Upgrade();
        int StartService();
        int StopService();
    }
}
