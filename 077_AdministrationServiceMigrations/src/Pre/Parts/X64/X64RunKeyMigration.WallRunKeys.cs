/*
 * Moves the Run-key values of installed walls from the 32-bit registry view to the 64-bit view
 * under HKLM. InitialiseWallRunKeyMigration must run first, because it fills the oldRunKey and
 * installKey64 fields that the other steps read; MigrateWallRunKeys calls it itself. FindRunKeys
 * collects wall IDs from the 64-bit install key. Only old Run values named by one of those IDs are
 * copied across with their value kind and then deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Administration.Service.Migrations.Abstraction;
using Core.Utility.Registry;
using Microsoft.Win32;
using NLog;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.X64
{
    public partial class X64RunKeyMigration : IMigrationPart
    {
        private string oldRunKey;
        private string installKey64;


        private void InitialiseWallRunKeyMigration()
        {
            installKey64 = migrationHelp.InstallKey;
            oldRunKey = migrationHelp.RunKey;

            using (var baseKey = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                // When a backup subkey exists under the 32-bit Run key, values are taken from it
                // instead; oldRunKey is reset from the helper on each call, so the suffix is never
                // appended twice.
                if (registryService.KeyExists(baseKey, oldRunKey + "\\backup"))
                {
                    oldRunKey += "\\backup";
                }
            }
        }

        private List<string> FindRunKeys()
        {
            using (var subKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, installKey64, false, RegistryView.Registry64))
            {
                var runKeyNames = new List<string>();
                // Each subkey under the install key is one wall installation; a subkey whose wall
                // ID value is missing or blank adds nothing.
                foreach (var wallInstallName in subKey.GetSubKeyNames())
                {
                    using (var wallSubKey = subKey.OpenSubKey(wallInstallName))
                    {
                        var wallId = wallSubKey.GetValue(migrationHelp.WallIdValueName)?.ToString();
                        if (!string.IsNullOrWhiteSpace(wallId))
                        {
                            logger.Trace($"Wall {wallId} found for run key migration");
                            runKeyNames.Add(wallId);
                        }
                    }
                }
                return runKeyNames;
            }
        }

        private void MigrateWallRunKeys()
        {
            InitialiseWallRunKeyMigration();
            logger.Trace($"Migrating Run Keys from {oldRunKey} (32Bit)to {migrationHelp.RunKey} (64Bit)");

            var runKeyNames = FindRunKeys();

            using (var oldRunKeySubKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, oldRunKey, true, RegistryView.Registry32))
            {
                using (var newRunKeySubKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelp.RunKey, true, RegistryView.Registry64))
                {
                    // Example: if the install key holds walls with IDs A and B and the old Run key
                    // has values A and C, only A is moved and C stays in the 32-bit view.
                    var keyNamesToMove = oldRunKeySubKey.GetValueNames().Where(x => runKeyNames.Contains(x));

                    foreach (var runkeyName in keyNamesToMove)
                    {
                        var registryData = oldRunKeySubKey.GetValue(runkeyName);

                        if (registryData != null)
                        {
                            logger.Trace($"Moving {runkeyName}");

                            // Writing before deleting means a failed write leaves the value in the
                            // old key.
                            newRunKeySubKey.SetValue(runkeyName, registryData, oldRunKeySubKey.GetValueKind(runkeyName));

                            oldRunKeySubKey.DeleteValue(runkeyName);
                        }
                    }

                    newRunKeySubKey.Flush();
                }
                oldRunKeySubKey.Flush();
            }

            logger.Trace($"Completed Run Keys Migration");
        }

        /// <summary>
        /// The OEM name that a registry key path holds, or an empty string where it holds none.
        /// </summary>
        private string NameFromPath(string keyPath)
        {
            // The match ignores case, and the helper's spelling of the name is returned, not the
            // spelling found in the path.
            return keyPath.IndexOf(migrationHelp.OemName, StringComparison.OrdinalIgnoreCase) >= 0 ? migrationHelp.OemName : string.Empty;
        }

        /// <summary>
        /// The places a wall file has in a 64bit installation: the installed wall and the 64bit program files folder.
        /// </summary>
        private List<string> Get64BitPaths(string file)
        {
            return new List<string>
            {
                migrationHelp.InstalledExe,
                fileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), file)
            };
        }
    }
}
