/*
 * Upgrades stored user settings when they carry an UpgradeRequired flag. It then clears the flag,
 * records the executable's product version and saves. A ConfigurationErrorsException from any of
 * these steps is logged and not rethrown, so the caller continues.
 */
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using Diagnostics.Logging;
using Core.Utility.Interfaces;

namespace Client.Shell.Services
{
    public class UserSettingsUpgradeService : IUserSettingsUpgradeService
    {
        private readonly IUpgradableUserSettings settings;

        public UserSettingsUpgradeService(IUpgradableUserSettings settings)
        {
            this.settings = settings;
        }

        public void PerformUpgradeIfRequired()
        {
            if (!IsUpgradeRequired())
            {
                NativeDiagnostics.Log("PerformUpgradeIfRequired - settings upgrade not required.");
                return;
            }

            try
            {
                settings.Upgrade();
                settings.Set("UpgradeRequired", false);
                // The version is the ProductVersion from the file version info of the running
                // assembly.
                settings.Set("ApplicationVersion", GetAssemblyVersion());
                settings.SaveAndReload();
            }
            catch (ConfigurationErrorsException ex)
            {
                NativeDiagnostics.Log("PerformUpgradeIfRequired - settings upgrade failed with " + ex.Message + ".");
            }

            NativeDiagnostics.Log("PerformUpgradeIfRequired - settings upgrade completed.");
        }

        private bool IsUpgradeRequired()
        {
            // Reads the flag straight from settings; false means no setting is touched.
            return settings.Get<bool>("UpgradeRequired");
        }

        private static string GetAssemblyVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
        }
    }
}
