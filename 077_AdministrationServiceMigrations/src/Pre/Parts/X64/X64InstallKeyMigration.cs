/*
 * Moves the installation registry tree from HKLM's 32-bit view into the 64-bit view under the same
 * path. On 64-bit Windows the 32-bit view of HKLM\SOFTWARE is the WOW6432Node branch, so the
 * identical path names two different keys. InitialiseMigration chooses the source, preferring a
 * backup subkey when one exists in the 32-bit view. MigrateInstallKeys copies values and subkeys
 * recursively, then deletes the source.
 */
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.X64
{
    public class X64InstallKeyMigration : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelp;

        private string installKey64;
        private string installKey32;

        public X64InstallKeyMigration(IMigrationHelper migrationHelp, IRegistryService registryService)
        {
            this.registryService = registryService;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelp = migrationHelp;
        }

        public string MigrationName => nameof(X64InstallKeyMigration);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            InitialiseMigration();
            MigrateInstallKeys();
            return true;
        }

        private void InitialiseMigration()
        {
            // Currently both keys are identical since migration not actually done
            installKey32 = migrationHelp.InstallKey;
            installKey64 = migrationHelp.InstallKey;

            using (IRegistryKey baseKey32 = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                // Example: with InstallKey SOFTWARE\Oem\App and SOFTWARE\Oem\App\backup present in
                // the 32-bit view, the source becomes the backup key. The target stays
                // SOFTWARE\Oem\App in the 64-bit view.
                if (registryService.KeyExists(baseKey32, installKey32 + "\\backup"))
                {
                    // if the backup key exists, then we should use that instead.
                    installKey32 += "\\backup";
                }
            }
        }

        private void MigrateInstallKeys()
        {
            logger.Trace("Migrating Installation Keys from " + installKey32 + " (32Bit)to " + installKey64 + " (64Bit)");

            using (IRegistryKey oldKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, installKey32, true, RegistryView.Registry32))
            using (IRegistryKey newKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, installKey64, true, RegistryView.Registry64))
            {
                ReplicateValues(oldKey, newKey);
                using (IRegistryKey baseKey32 = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    // Deletes the source path, not its parent: when the source is the backup
                    // subkey, the 32-bit install key above it and any values on it remain.
                    registryService.DeleteRegistrySubKey(baseKey32, installKey32);
                }
                newKey.Flush();
            }

            logger.Trace("Completed Installation Keys Migration");
        }

        /// <summary>
        /// Copies every value with its original kind, then handles each subkey depth-first. A
        /// subkey is deleted from the source only after its children have been copied and removed,
        /// so DeleteSubKey finds it empty. A subkey with a non-blank WallId gets _WallId appended
        /// unless its name already ends with it: Wall1 with WallId 7 becomes Wall1_7, while Wall1_7
        /// keeps its name.
        /// </summary>
        private void ReplicateValues(IRegistryKey oldLocation, IRegistryKey newLocation)
        {
            logger.Trace("Moving key " + oldLocation.Name);

            foreach (string valueName in oldLocation.GetValueNames())
            {
                logger.Trace("Moving value " + valueName);
                newLocation.SetValue(valueName, oldLocation.GetValue(valueName), oldLocation.GetValueKind(valueName));
            }

            foreach (string subkeyName in oldLocation.GetSubKeyNames())
            {
                using (IRegistryKey subKey = oldLocation.OpenSubKey(subkeyName, true))
                {
                    string newSubKeyName = subkeyName;
                    string wallId = subKey.GetValue(migrationHelp.WallIdValueName)?.ToString();
                    if (!string.IsNullOrWhiteSpace(wallId) && !newSubKeyName.EndsWith(wallId))
                    {
                        newSubKeyName = newSubKeyName + "_" + wallId;
                    }

                    using (IRegistryKey newSubKey = registryService.OpenOrCreateSubKey(newLocation, newSubKeyName))
                    {
                        ReplicateValues(subKey, newSubKey);
                        newSubKey.Flush();
                    }

                    subKey.Flush();
                }
                oldLocation.DeleteSubKey(subkeyName);
            }
        }
    }
}
