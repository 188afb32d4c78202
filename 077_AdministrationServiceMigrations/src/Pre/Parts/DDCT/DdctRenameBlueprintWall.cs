/*
 * Moves the Blueprint wall's settings and data from the 32-bit install into the 64-bit layout.
 * InitialiseMigration scans both registry views of HKLM InstallKey for the wall named Blueprint
 * and the wall named after the OEM, and stores their subkey names in four fields that the later
 * steps read, so it must run first. MigrateBlueprintSettings then copies CONFIG values from 32-bit
 * to 64-bit and moves the Blueprint data folder. MoveServerMediaFolder runs last.
 */
using System.IO.Abstractions;
using System.Linq;
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    /// <summary>
    /// Transfers Blueprint Walls to new "Blueprint" name
    /// </summary>
    public partial class DdctRenameBlueprintWall : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelper;
        private readonly IFileSystem fileSystem;

        /// <summary>
        /// Subkey names set by InitialiseMigration. After it runs, all four are non-null: each
        /// holds either a found key name or a Blueprint_NonEx64 or Blueprint_NonEx32 placeholder.
        /// </summary>
        private string blueprintWall64;
        private string blueprintWall32;
        private string nonBlueprintWall64;
        private string nonBlueprintWall32;

        public DdctRenameBlueprintWall(IMigrationHelper migrationHelper, IRegistryService registryService, IFileSystem fileSystem)
        {
            this.registryService = registryService;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelper = migrationHelper;
            this.fileSystem = fileSystem;
        }

        public string MigrationName => nameof(DdctRenameBlueprintWall);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            InitialiseMigration();
            MigrateBlueprintSettings();
            MoveServerMediaFolder();
            return true;
        }

        private void InitialiseMigration()
        {
            string[] wallKeys64;
            string[] wallKeys32;

            // Reset on each call so that values from an earlier run on the same instance cannot
            // leak into this one.
            blueprintWall64 = null;
            blueprintWall32 = null;
            nonBlueprintWall64 = null;
            nonBlueprintWall32 = null;

            using (IRegistryKey key32 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry32))
            using (IRegistryKey key64 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry64))
            {
                wallKeys64 = key64.GetSubKeyNames();
                wallKeys32 = key32.GetSubKeyNames();

                // FindIndex keeps the first subkey whose WallName is exactly Blueprint, ignoring
                // any later ones. Example: subkeys A (WallName Blueprint) and B (WallName equal to
                // OemName) give blueprintWall64 A and nonBlueprintWall64 B.
                int index64 = wallKeys64.ToList().FindIndex(x => key64.OpenSubKey(x).GetValue("WallName") as string == "Blueprint");
                if (index64 >= 0)
                {
                    // Found 64bit Blueprint Wall
                    blueprintWall64 = wallKeys64.ElementAt(index64);
                    logger.Trace($"64bit Blueprint config key path: {blueprintWall64}");
                }

                int index32 = wallKeys32.ToList().FindIndex(x => key32.OpenSubKey(x).GetValue("WallName") as string == "Blueprint");
                if (index32 >= 0)
                {
                    // Found 32bit Blueprint Wall
                    blueprintWall32 = wallKeys32.ElementAt(index32);
                    logger.Trace($"32bit Blueprint config key path: {blueprintWall32}");
                }

                index64 = wallKeys64.ToList().FindIndex(x => key64.OpenSubKey(x).GetValue("WallName") as string == migrationHelper.OemName);
                if (index64 >= 0)
                {
                    // Found non-Blueprint wall
                    nonBlueprintWall64 = wallKeys64.ElementAt(index64);
                    logger.Trace($"64bit {migrationHelper.OemName} config key path: {nonBlueprintWall64}");
                }

                index32 = wallKeys32.ToList().FindIndex(x => key32.OpenSubKey(x).GetValue("WallName") as string == migrationHelper.OemName);
                if (index32 >= 0)
                {
                    // Found non-Blueprint wall
                    nonBlueprintWall32 = wallKeys32.ElementAt(index32);
                    logger.Trace($"32bit {migrationHelper.OemName} config key path: {nonBlueprintWall32}");
                }

                // A found OEM-named wall has its WallId rewritten to Blueprint_ plus its key name,
                // so B becomes Blueprint_B. When none is found, only the field gets a placeholder
                // and nothing is written to the registry.
                if (nonBlueprintWall64 != null)
                {
                    logger.Debug($"Non-Blueprint found, changing WallId {nonBlueprintWall64} to Blueprint_{nonBlueprintWall64}");
                    registryService.SetRegistryKeyValue(key64.OpenSubKey(nonBlueprintWall64, true), migrationHelper.WallIdValueName, "Blueprint_" + nonBlueprintWall64);
                }
                else
                {
                    nonBlueprintWall64 = "Blueprint_NonEx64";
                    logger.Debug($"Non-Blueprint not found, changing WallId {nonBlueprintWall64}");
                }

                if (nonBlueprintWall32 != null)
                {
                    logger.Debug($"Non-Blueprint found, changing WallId {nonBlueprintWall32} to Blueprint_{nonBlueprintWall32}");
                    registryService.SetRegistryKeyValue(key32.OpenSubKey(nonBlueprintWall32, true), migrationHelper.WallIdValueName, "Blueprint_" + nonBlueprintWall32);
                }
                else
                {
                    nonBlueprintWall32 = "Blueprint_NonEx32";
                    logger.Debug($"Non-Blueprint not found, changing WallId {nonBlueprintWall32}");
                }
            }

            // Without a Blueprint-named wall, the OEM-named wall (or its placeholder) stands in as
            // the Blueprint source, so both fields can end up holding the same name.
            if (blueprintWall64 == null)
            {
                blueprintWall64 = nonBlueprintWall64;
                logger.Debug($"64bit Blueprint not found, changing WallId {nonBlueprintWall64} to Blueprint");
            }

            if (blueprintWall32 == null)
            {
                blueprintWall32 = nonBlueprintWall32;
                logger.Debug($"32bit Blueprint not found, changing WallId {nonBlueprintWall32} to Blueprint");
            }
        }

        private void MigrateBlueprintSettings()
        {
            // The source is the 32-bit view's Blueprint CONFIG, and the destination is the 64-bit
            // OEM-named wall's CONFIG rather than a Blueprint key. So the 64-bit OEM wall receives
            // the Blueprint settings.
            logger.Trace($"Migrating Blueprint Keys from {blueprintWall32} (32Bit) to {nonBlueprintWall64} (64 Wall)");
            // Config Subkey
            MigrateBlueprint($"{migrationHelper.InstallKey}\\{blueprintWall32}\\CONFIG", $"{migrationHelper.InstallKey}\\{nonBlueprintWall64}\\CONFIG", RegistryView.Registry32, RegistryView.Registry64);

            // Then move the actual wall folder for Blueprint. Forcibly deletes the original blueprint.
            string blueprintFolder32 = string.Format($"{migrationHelper.ProgramData32}\\Data\\{migrationHelper.Blueprint}");
            string blueprintFolder64 = string.Format($"{migrationHelper.ProgramData64}\\Data\\{migrationHelper.Blueprint}");

            // Four cases. Only 32-bit exists: it is moved. Both exist: the 64-bit folder is
            // deleted recursively and the 32-bit one moved in, because Directory.Move fails when
            // the target exists. Only 64-bit exists: it stays as is. Neither exists: an empty
            // 64-bit folder is created.
            if (fileSystem.Directory.Exists(blueprintFolder32) && !fileSystem.Directory.Exists(blueprintFolder64))
            {
                logger.Trace($"Migrating Blueprint Folders from 32Bit {blueprintFolder32} to 64Bit {blueprintFolder64}");
                fileSystem.Directory.Move(blueprintFolder32, blueprintFolder64);
            }
            else if (fileSystem.Directory.Exists(blueprintFolder32) && fileSystem.Directory.Exists(blueprintFolder64))
            {
                logger.Trace($"Removing 64Bit {blueprintFolder64} Blueprint Folder and Migrating 32Bit {blueprintFolder32} Blueprint Folder");
                fileSystem.Directory.Delete(blueprintFolder64, true);
                fileSystem.Directory.Move(blueprintFolder32, blueprintFolder64);
            }
            else if (fileSystem.Directory.Exists(blueprintFolder64))
            {
                logger.Trace($"Moving 64Bit {blueprintFolder64} Blueprint Folder");
            }
            else
            {
                fileSystem.Directory.CreateDirectory(blueprintFolder64);
                logger.Trace("No Blueprint folders found, copying required files");
            }

            // This runs after the Blueprint copy into the same destination. A value name present
            // in both 32-bit CONFIG keys therefore ends up with the OEM-named wall's value.
            logger.Trace($"Migrating old non-blueprint wall keys on old Walls from 32Bit {blueprintWall32} to 64Bit {nonBlueprintWall64} Wall");
            // Config Subkey
            MigrateBlueprint($"{migrationHelper.InstallKey}\\{nonBlueprintWall32}\\CONFIG", $"{migrationHelper.InstallKey}\\{nonBlueprintWall64}\\CONFIG", RegistryView.Registry32, RegistryView.Registry64);
        }

        /// <summary>
        /// Copies values only, one level deep: subkeys of the source key are not copied, and the
        /// source values are left in place. Both keys are opened writable through
        /// OpenOrCreateSubKeyFromBaseKey, each in its own registry view.
        /// </summary>
        private void MigrateBlueprint(string oldKey, string newKey, RegistryView oldTarget, RegistryView newTarget)
        {
            using (IRegistryKey oldKeyHive = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, oldKey, true, oldTarget))
            using (IRegistryKey newKeyHive = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, newKey, true, newTarget))
            {
                string[] valueNames = oldKeyHive.GetValueNames();
                foreach (string valueName in valueNames)
                {
                    logger.Trace($"Migrating value {valueName}");
                    object val = oldKeyHive.GetValue(valueName);
                    registryService.SetRegistryKeyValue(newKeyHive, valueName, val);
                }

                logger.Trace($"Copying {oldKeyHive.Name} to {newKey}");
            }
        }
    }
}
