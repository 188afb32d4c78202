/*
 * Removes all per-wall registry data. For each wall subkey under HKLM InstallKey in the 64-bit
 * view, it first deletes the Run entry named after that wall's WallId, then the wall subkey
 * itself. It then deletes every subkey under the legacy key in HKCU.
 */
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.OnUninstall
{
    public class ClearDataService : IClearDataService
    {
        private readonly IRegistryService registryService;
        private readonly IMigrationHelper migrationHelper;
        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        public ClearDataService(IRegistryService registryService, IMigrationHelper migrationHelper)
        {
            this.registryService = registryService;
            this.migrationHelper = migrationHelper;
        }

        public void ClearAllData()
        {
            logger.Info("Clearing data for all walls...");

            DeleteInstallAndRunKeys();
            DeleteQuantLegacyKeys();

            logger.Info("All wall data cleared successfully.");
        }

        private void DeleteInstallAndRunKeys()
        {
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry64))
            {
                string[] installIdList = key.GetSubKeyNames();

                foreach (string id in installIdList)
                {
                    // The WallId must be read before the subkey is deleted below, because it names
                    // the Run value to remove. A wall whose WallId reads as null still loses its
                    // subkey, but its Run entry is left untouched.
                    using (IRegistryKey wallKey = registryService.OpenOrCreateSubKey(key, id))
                    {
                        string wallId = registryService.GetRegistryStringKeyValue(wallKey, migrationHelper.WallIdValueName);
                        if (wallId != null)
                        {
                            DeleteRunKey(wallId);
                        }
                    }

                    registryService.DeleteRegistrySubKey(key, id);
                    logger.Info("Deleting redundent wall key " + id);
                }
            }
        }

        private void DeleteQuantLegacyKeys()
        {
            // Only subkeys are deleted; values stored directly on the legacy key, and the key
            // itself, remain.
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.CurrentUser, migrationHelper.LegacyQuantKey, true, RegistryView.Registry64))
            {
                string[] installIdList = key.GetSubKeyNames();

                foreach (string id in installIdList)
                {
                    registryService.DeleteRegistrySubKey(key, id);
                    logger.Info("Deleting legacy quant wall key " + id);
                }
            }
        }

        private void DeleteRunKey(string id)
        {
            // Run entries are keyed by wall ID: a wall with WallId 3f2 has its autostart value
            // named 3f2 under the HKLM Run key. The Run key is reopened for each wall.
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.RunKey, true, RegistryView.Registry64))
            {
                logger.Info("Deleting redundent run key " + id);
                registryService.DeleteRegistryValue(key, id);
            }
        }
    }
}
