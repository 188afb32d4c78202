/*
 * Carries the stored URM status from the 32-bit HKCR backup of the class key into the same key in
 * the 64-bit view. Whether the backup subkey exists decides if anything happens at all. A blank or
 * missing status leaves the 64-bit key untouched.
 */
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.X64
{
    public class X64SecurityMigration : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelp;

        public X64SecurityMigration(IMigrationHelper migrationHelp, IRegistryService registryService)
        {
            this.registryService = registryService;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelp = migrationHelp;
        }

        public string MigrationName => nameof(X64SecurityMigration);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            MigrateSecurityStatus();
            return true;
        }

        private void MigrateSecurityStatus()
        {
            string oldLocation = migrationHelp.GuidKey; // No need to change key type for this migration
            string backupLocation = oldLocation + "\\backup";

            using (IRegistryKey oldKey = registryService.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry32))
            {
                // Only the backup subkey is checked, and it is not deleted afterwards, so each
                // call that finds it writes the status again.
                bool backupExists = registryService.KeyExists(oldKey, backupLocation);

                if (!backupExists)
                {
                    // Nothing to do. Migration has already been completed
                    return;
                }
            }

            string newLocation = oldLocation; // No need to change key type for this migration

            logger.Trace("Migrating URM Status to x64");

            // The backup is opened read-only in the 32-bit view. The destination is opened
            // writable in the 64-bit view only once a non-blank status is found.
            using (IRegistryKey oldKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.ClassesRoot, backupLocation, false, RegistryView.Registry32))
            {
                string status = null;

                // Move URM Status
                status = registryService.GetRegistryStringKeyValue(oldKey, migrationHelp.UrmStatusValueName);

                // The status is read as a string but written as a DWord value. The name written is
                // the literal URMStatus, the same text UrmStatusValueName returns in
                // MigrationHelper.
                if (!string.IsNullOrWhiteSpace(status))
                {
                    using (IRegistryKey newKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.ClassesRoot, newLocation, true, RegistryView.Registry64))
                    {
                        registryService.SetRegistryKeyValue(newKey, "URMStatus", status, RegistryValueKind.DWord);
                        newKey.Flush();
                        logger.Trace("URM Status found [" + status + "]");
                    }
                }
            }

            logger.Trace("URM Status Migration Complete");
        }
    }
}
