/*
 * Rewrites per-wall registry settings under the OEM installation key in HKLM's 64-bit view.
 * Migrate first replaces legacy graph CLSID and ProgId values with their current ones. It then
 * removes either the isolated flag or the whole wall, and only after that calls ClearWallData, so
 * that step sees walls already rewritten or removed. Migrate reports true unless an exception
 * escapes.
 */
using System;
using Administration.Service.Migrations.Abstraction;
using Administration.Service.Migrations.OnUninstall;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public partial class DdctRegistryCleanup : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IDdctFileMigrationHelper ddctFileMigrationHelper;

        public DdctRegistryCleanup(IDdctFileMigrationHelper ddctFileMigrationHelper, IRegistryService registryService, IClearDataService clearDataService)
        {
            this.clearDataService = clearDataService;
            this.ddctFileMigrationHelper = ddctFileMigrationHelper;
            this.registryService = registryService;

            logger = LogManager.GetCurrentClassLogger();
        }

        public string MigrationName => nameof(DdctRegistryCleanup);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            MigrateWallKeyCLSIDs();
            MigrateIsolatedWallFlags();
            ClearWallData();
            return true;
        }

        private void MigrateWallKeyCLSIDs()
        {
            // The key is opened writable in the 64-bit view, so a wall that exists only in the
            // 32-bit view is not touched by this pass.
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, ddctFileMigrationHelper.OemInstallationKey, true, RegistryView.Registry64))
            {
                string[] installIdList = key.GetSubKeyNames();
                // Each wall's values are compared with == (ordinal, case-sensitive) against the
                // legacy strings, and only exact matches are replaced. Values already migrated or
                // set to anything else stay as they are, so a second run changes nothing.
                if (installIdList.Length > 0)
                {
                    logger.Trace("Migrating CLSIDs on old Walls");
                    foreach (string id in installIdList)
                    {
                        using (IRegistryKey subkey = registryService.OpenOrCreateSubKey(key, id))
                        {
                            string graphDllValueName = ddctFileMigrationHelper.GraphDllValueName;
                            if (registryService.GetRegistryStringKeyValue(subkey, graphDllValueName) ==
                                ddctFileMigrationHelper.DirectShowLegacyClsid)
                            {
                                logger.Debug(
                                    $"Found {ddctFileMigrationHelper.DirectShowLegacyClsid} CLSID for wall {id}");
                                registryService.SetRegistryKeyValue(subkey, ddctFileMigrationHelper.GraphDllValueName, ddctFileMigrationHelper.DirectShowClsid, RegistryValueKind.String);
                            }

                            string graphProgIdValueName = ddctFileMigrationHelper.GraphProgIdValueName;
                            if (registryService.GetRegistryStringKeyValue(subkey, graphProgIdValueName) ==
                                ddctFileMigrationHelper.DirectShowLegacyProgId)
                            {
                                logger.Debug(
                                    $"Found {ddctFileMigrationHelper.DirectShowLegacyProgId} ProgId for wall {id}");
                                registryService.SetRegistryKeyValue(subkey, ddctFileMigrationHelper.GraphProgIdValueName, ddctFileMigrationHelper.RegistryProgIdUpperLevel, RegistryValueKind.String);
                            }
                        }
                    }
                }
            }
        }

        private void MigrateIsolatedWallFlags()
        {
            // The subkey names are read before the loop, so deleting a wall subkey inside the loop
            // does not disturb the enumeration.
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, ddctFileMigrationHelper.OemInstallationKey, true, RegistryView.Registry64))
            {
                string[] installIdList = key.GetSubKeyNames();
                if (installIdList.Length > 0)
                {
                    logger.Trace("Checking/Migrating isolated flags on old Walls");
                    foreach (string id in installIdList)
                    {
                        using (IRegistryKey subkey = registryService.OpenOrCreateSubKey(key, id))
                        {
                            logger.Debug($"Checking isolated value for {id}");
                            // Walls without the isolated value are left alone. Otherwise, 1
                            // removes just the flag, and any other number, such as 0 or 2, removes
                            // the wall's entire subkey.
                            if (registryService.HasValue(subkey, ddctFileMigrationHelper.IsolatedValueName))
                            {
                                int isolatedValue =
                                    registryService.GetRegistryIntKeyValue(subkey, ddctFileMigrationHelper.IsolatedValueName);

                                if (isolatedValue == 1)
                                {
                                    // Wall not isolated, so just remove
                                    registryService.DeleteRegistryValue(subkey, ddctFileMigrationHelper.IsolatedValueName);
                                }
                                else
                                {
                                    // Wall isolated, so delete whole wall
                                    registryService.DeleteRegistrySubKey(key, id);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
