/*
 * Consolidates wall data folders and prunes leftovers. Migrate first copies the 64-bit and then
 * the 32-bit ProgramData Data trees into the 64-bit Data Virtual Bundle folder, and removes two
 * HKCR keys and an old bundle folder when present. It then deletes the deviceID.txt files whose
 * registry view has no values under the HKCU Walls key, and finally runs BackupWallFiles. The
 * device-ID step uses the two port fields it fills itself.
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
    public partial class DdctFileCleanup : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IDdctFileMigrationHelper ddctFileMigrationHelper;
        private readonly IFileSystem fileSystem;

        /// <summary>
        /// -1 means no value was found under the Walls key in that registry view; any other number
        /// is the int read from the first value name.
        /// </summary>
        private int walls32Port = -1;
        private int walls64Port = -1;

        public DdctFileCleanup(IDdctFileMigrationHelper ddctFileMigrationHelper, IFileSystem fileSystem, IRegistryService registryService, IMigrationHelper migrationHelper)
        {
            this.migrationHelper = migrationHelper;
            this.ddctFileMigrationHelper = ddctFileMigrationHelper;
            this.fileSystem = fileSystem;
            this.registryService = registryService;

            logger = LogManager.GetCurrentClassLogger();
        }

        public string MigrationName => nameof(DdctFileCleanup);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            MigrateWallFoldersAndRegistry();
            MigrateDeviceIdTxtFile();
            BackupWallFiles();
            logger.Trace("Directory information and registry migrations complete.");
            return true;
        }

        private void MigrateDeviceIdTxtFile()
        {
            using (IRegistryKey wallsKey64 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.CurrentUser,
                @"Software\Nordevia\Walls", false, RegistryView.Registry64))
            using (IRegistryKey wallsKey32 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.CurrentUser,
                @"Software\Nordevia\Walls", false, RegistryView.Registry32))
            {
                if (wallsKey64 != null)
                {
                    string[] wallValueNames = wallsKey64.GetValueNames();

                    if (wallValueNames.Any())
                    {
                        // Only the first name returned by GetValueNames counts: if it returns A
                        // then B, the port is A's number.
                        walls64Port = wallsKey64.GetValueNames().Select(value => registryService.GetRegistryIntKeyValue(wallsKey64, value))
                            .FirstOrDefault();
                    }
                }

                if (wallsKey32 != null)
                {
                    string[] wallValueNames = wallsKey32.GetValueNames();

                    if (wallValueNames.Any())
                    {
                        walls32Port = wallsKey32.GetValueNames().Select(value => registryService.GetRegistryIntKeyValue(wallsKey32, value))
                            .FirstOrDefault();
                    }
                }
            }

            IDirectoryInfo programDataDir = ddctFileMigrationHelper.ProgramData;
            // The 64 and 32 labels map to folders: the 64 file is Data\deviceID.txt and the 32
            // file is Data Virtual Bundle\deviceID.txt, both under the helper's ProgramData.
            IFileInfo deviceIdFile64 = fileSystem.FileInfo.FromFileName(fileSystem.Path.Combine(programDataDir.FullName, "Data", "deviceID.txt"));
            IFileInfo deviceIdFile32 =
                fileSystem.FileInfo.FromFileName(fileSystem.Path.Combine(programDataDir.FullName, "Data Virtual Bundle",
                    "deviceID.txt"));

            // Across both branches the net rule is the same: each file is deleted exactly when its
            // port stayed -1. Example: with 64-bit values present and no 32-bit ones, only Data
            // Virtual Bundle\deviceID.txt is removed.
            if (walls64Port == -1 && walls32Port == -1)
            {
                // We don't need any device ID files, remove them.
                if (deviceIdFile32.Exists)
                {
                    deviceIdFile32.Delete();
                }

                if (deviceIdFile64.Exists)
                {
                    deviceIdFile64.Delete();
                }
            }
            else
            {
                if (deviceIdFile32.Exists && walls32Port == -1)
                {
                    deviceIdFile32.Delete();
                }

                if (deviceIdFile64.Exists && walls64Port == -1)
                {
                    deviceIdFile64.Delete();
                }
            }
        }

        private void MigrateWallFoldersAndRegistry()
        {
            using (IRegistryKey mainKey = registryService.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64))
            {
                logger.Trace("Renaming folders and files with correct 64bit folder");
                // Both copies target the same 64-bit Data Virtual Bundle folder. The 32-bit tree
                // is copied second with overwrite, so a file present in both Data trees ends up as
                // the 32-bit version.
                string oldPath = ddctFileMigrationHelper.ProgramData64 + "\\Data";
                string newPath = ddctFileMigrationHelper.ProgramData64 + "\\Data Virtual Bundle";

                RenameProgramDataFolders(oldPath, newPath);
                logger.Trace("Directory migrations complete.");

                oldPath = ddctFileMigrationHelper.ProgramData32 + "\\Data";

                // Migrate Major Data files that are Wall specific
                logger.Trace("Renaming/merging wall specific folders and files with correct 32bit folder");
                RenameProgramDataFolders(oldPath, newPath);
                logger.Trace("Directory information Complete.");

                // ---- Remove unused registry and files ----
                logger.Trace("Deleting redundant registry data and files");
                // Each key is deleted only after KeyExists confirms it, so a rerun after the keys
                // are gone does nothing here. The old bundle folder is likewise deleted
                // recursively only when present.
                if (registryService.KeyExists(mainKey, ddctFileMigrationHelper.RegistryProgIdLowerLevel))
                {
                    registryService.DeleteRegistrySubKey(mainKey, ddctFileMigrationHelper.RegistryProgIdLowerLevel);
                }

                if (registryService.KeyExists(mainKey, ddctFileMigrationHelper.OldInProcServerUpperLevel))
                {
                    registryService.DeleteRegistrySubKey(mainKey, ddctFileMigrationHelper.OldInProcServerUpperLevel);
                }

                if (fileSystem.Directory.Exists(ddctFileMigrationHelper.OldVirtualBundleLocation))
                {
                    fileSystem.Directory.Delete(ddctFileMigrationHelper.OldVirtualBundleLocation, true);
                }
            }
        }

        private void RenameProgramDataFolders(string oldPath, string newPath)
        {
            if (!fileSystem.Directory.Exists(oldPath))
            {
                return;
            }

            if (!fileSystem.Directory.Exists(newPath))
            {
                fileSystem.Directory.CreateDirectory(newPath);
            }

            foreach (string subdir in fileSystem.Directory.GetDirectories(oldPath))
            {
                foreach (string file in fileSystem.Directory.GetFiles(subdir))
                {
                    // The relative part is found by string replacement with a backslash separator.
                    // Example: oldPath C:\PD\Data and file C:\PD\Data\W1\a.xml give W1\a.xml, so
                    // the target is newPath\W1\a.xml. The target folder is created first because
                    // File.Copy needs it to exist.
                    string fileName = file.Replace(oldPath + "\\", string.Empty);
                    string newLoc = newPath + "\\" + fileName;
                    fileSystem.Directory.CreateDirectory(fileSystem.Path.GetDirectoryName(newLoc));
                    fileSystem.File.Copy(file, newLoc, true);
                }
            }
        }
    }
}
