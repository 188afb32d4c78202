/*
 * Moves each wall folder's server config, machine config and shortcut files into a "backup"
 * subfolder beside them, working through every folder directly under ProgramData. BackupWallFiles
 * walks the folders and picks the files, and BackupFile does each move, creating the backup folder
 * on first use, so only files present at the time are touched.
 */
using Administration.Service.Migrations.Abstraction;
using System.IO.Abstractions;
using System.Linq;
using NLog;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public partial class DdctFileCleanup : IMigrationPart
    {
        private const string BackupFolder = "backup";
        private readonly IMigrationHelper migrationHelper;

        private bool BackupWallFiles()
        {
            var dataDir = fileSystem.DirectoryInfo.FromDirectoryName(migrationHelper.ProgramData);
            var allDirs = dataDir.GetDirectories();

            foreach (var childWallDir in allDirs)
            {
                logger.Info($"Cleaning up files in {childWallDir}");

                // The configured file name is used as a search pattern and only its first match is
                // backed up; a missing file is logged and the loop goes on to the next kind of
                // file.
                var serverConfig = childWallDir.GetFiles(migrationHelper.ServerConfigName).FirstOrDefault();
                if (serverConfig != null && serverConfig.Exists)
                {
                    BackupFile(serverConfig);
                }
                else
                {
                    logger.Warn("Server.config not found");
                }

                var machineConfig = childWallDir.GetFiles(migrationHelper.MachineConfigName).FirstOrDefault();
                if (machineConfig != null && machineConfig.Exists)
                {
                    BackupFile(machineConfig);
                }
                else
                {
                    logger.Warn("Machine.config not found");
                }
                
                var types = new[] {"*.lnk"};

                foreach (var type in types)
                {
                    var otherFiles = childWallDir.GetFiles(type);
                    foreach (var otherFile in otherFiles)
                    {
                        BackupFile(otherFile);
                    }
                }

            }

            // Success is reported even when files were missing or a move failed, because those
            // cases are only logged.
            return true;
        }

        private void BackupFile(IFileInfo file)
        {
            // Any exception from creating the folder or moving the file is caught and logged at
            // Info level, so one file cannot stop the rest.
            try
            {
                var backupPath = fileSystem.Path.Combine(file.Directory.FullName, BackupFolder);
                if (!fileSystem.Directory.Exists(backupPath))
                {
                    fileSystem.Directory.CreateDirectory(backupPath);
                }

                file.MoveTo(fileSystem.Path.Combine(backupPath, file.Name));
            }
            catch
            {
                logger.Info("Failed to move file " + file.Name + " to backup");
            }
        }
    }
}
