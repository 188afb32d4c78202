using System.IO;
using Administration.Service.Migrations.Abstraction;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts
{
    /// <summary>
    /// Where the Tags database (SourceTag.db) of the walls lies, before and after the move into the installation.
    /// </summary>
    public class TagsDatabaseMigrationHelper
    {
        private const string TagsDatabaseFileName = "SourceTag.db";
        private const string VersionValueName = "Version";
        private const string BackupPathValueName = "BackupPath";

        private readonly IMigrationHelper migrationHelper;
        private readonly IRegistryService registryService;

        public TagsDatabaseMigrationHelper(IMigrationHelper migrationHelper, IRegistryService registryService)
        {
            this.migrationHelper = migrationHelper;
            this.registryService = registryService;
        }

        public string TagsDatabaseFilepathRegistryKeyPath => $"{migrationHelper.InstallKey}\\Wall\\TagsDatabase";

        /// <summary>
        /// No earlier version has stamped the installation key.
        /// </summary>
        public bool IsFreshInstall()
        {
            using (IRegistryKey installKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, false, RegistryView.Registry64))
            {
                return string.IsNullOrWhiteSpace(registryService.GetRegistryStringKeyValue(installKey, VersionValueName));
            }
        }

        /// <summary>
        /// The database file in the program data, as the wall's registry key names it.
        /// </summary>
        public string TagsDatabaseFilepath()
        {
            using (IRegistryKey filepathKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, TagsDatabaseFilepathRegistryKeyPath, false, RegistryView.Registry64))
            {
                string registeredPath = registryService.GetRegistryStringKeyValue(filepathKey, BackupPathValueName);
                return string.IsNullOrWhiteSpace(registeredPath) ? Path.Combine(migrationHelper.ProgramData, TagsDatabaseFileName) : registeredPath;
            }
        }

        public string TagsDatabaseInstallationPath()
        {
            return Path.Combine(migrationHelper.WallInstallPath, TagsDatabaseFileName);
        }

        /// <summary>
        /// The database file of versions before 1.9.1, kept in the wall's (or the server's) own program data folder.
        /// </summary>
        public string TagsDatabasePath191(bool wall)
        {
            return Path.Combine(migrationHelper.ProgramData, wall ? "Wall" : "Server", TagsDatabaseFileName);
        }
    }
}
