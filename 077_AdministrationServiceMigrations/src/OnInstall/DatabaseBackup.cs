/*
 * Copies the database backup folder under the common application data directory into a timestamped
 * archive folder beside it, so earlier backups are kept. A missing backup folder and any other
 * copy failure are only logged and never thrown, so installation carries on.
 */
using System;
using System.IO;
using Shared.Branding.Infrastructure;
using NLog;
using Core.Utility.Interfaces;

namespace Administration.Service.Migrations.OnInstall
{
    public class DatabaseBackup : IDatabaseBackup
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly string applicationName;
        private readonly IFileHelper fileHelper;

        public DatabaseBackup(IBrandingBootstrapper brandingBootstrapper, IFileHelper fileHelper)
        {
            // The OEM application tag names the per-product folder under common application data
            // that both paths below are built on.
            applicationName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            this.fileHelper = fileHelper;
        }
        
        public void BackupDatabase()
        {   
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var backupLocation = Path.Combine(appData, applicationName, "RavenDb", "Backups");
            // Local time to the second gives each run its own archive folder, unless two runs fall
            // within the same second.
            var archiveLocation = Path.Combine(appData, applicationName, "RavenDb",string.Format("BackupArchive_{0:yyyy_MM_dd_HH_mm_ss}", DateTime.Now));

            try
            {
                Logger.Info($"Archiving {backupLocation} to {archiveLocation}");
                fileHelper.DirectoryCopy(backupLocation, archiveLocation, true);
            }
            catch (DirectoryNotFoundException)
            {
                Logger.Warn($"Backup directory {backupLocation} not found");
            }
            catch (Exception e)
            {   
                Logger.Error($"Unable to archive database backup directory. {e.Message}");
            }
        }
    }
}
