/*
 * Upgrades stored user settings when the service decides an upgrade is needed.
 */
namespace Client.Shell.Services
{
    public interface IUserSettingsUpgradeService
    {
        void PerformUpgradeIfRequired();
    }
}
