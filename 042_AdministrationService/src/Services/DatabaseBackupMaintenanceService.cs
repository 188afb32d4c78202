/*
 * Periodically deletes backup subdirectories older than a configured number of days. The
 * constructor builds the backups path from the common application data folder, the branding
 * application tag and a fixed RavenDB\Backups suffix, and reads the retention in days. Start makes
 * sure the directory exists, then schedules a timer that first fires after 20 minutes and then
 * every hour, each tick calling PurgeBackups. Stop disposes the timer. A retention of zero turns
 * off both scheduling and purging.
 */
using System;
using System.IO.Abstractions;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility.Interfaces;
using NLog;
using Shared.Branding.Infrastructure;

namespace Administration.Service.Services
{
    public interface IDatabaseBackupMaintenanceService
    {
        Task Start();
        void Stop();
        void PurgeBackups();
    }

    public class DatabaseBackupMaintenanceService : IDatabaseBackupMaintenanceService
    {
        private readonly IFileSystem fileSystem;
        private readonly string backupsDirectory;
        private readonly int dbBackupRetentionPeriod;
        private readonly ILogger logger;
        private Timer purgeTimer;

        public DatabaseBackupMaintenanceService(
            IFileSystem fileSystem,
            IEnvironmentWrapper environmentWrapper,
            IBrandingBootstrapper brandingBootstrapper,
            IConfig config,
            ILogger logger)
        {
            this.fileSystem = fileSystem;
            this.logger = logger;

            var applicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            var programData = environmentWrapper.GetFolderPath(environmentWrapper.GetCommonApplicationData);
            this.backupsDirectory = fileSystem.Path.Combine(programData, applicationTag, @"RavenDB\Backups");
            // Retention in days, with 30 passed as the default when the setting is not found.
            dbBackupRetentionPeriod = config.GetSetting("DbBackupRetentionPeriod", 30);
        }

        public void PurgeBackups()
        {
            if (dbBackupRetentionPeriod == 0)
            {
                return;
            }

            if (!fileSystem.Directory.Exists(backupsDirectory))
            {
                logger.Trace($"Directory does not exist ({backupsDirectory})");
                return;
            }

            try
            {
                var directories = fileSystem.Directory.EnumerateDirectories(backupsDirectory);

                foreach (var directory in directories)
                {
                    var creationTime = fileSystem.Directory.GetCreationTime(directory);
                    // A directory is kept while it is younger than the retention. With 30 days,
                    // one created 31 days ago falls before now minus 30 days, so it is deleted
                    // recursively.
                    if (creationTime < DateTime.Now.AddDays(-dbBackupRetentionPeriod))
                    {
                        fileSystem.Directory.Delete(directory, true);
                    }
                }
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is SecurityException || ex is UnauthorizedAccessException)
            {
                // Only I/O, security and access errors are caught. One failing directory ends the
                // loop, so any later directories wait for the next tick.
                logger.Error(ex, "PurgeBackups failed");
            }

            // This is logged even after a caught failure.
            logger.Info("PurgeBackups completed");
        }

        public async Task Start()
        {
            // Calling Start again replaces the existing timer instead of adding a second one.
            if (purgeTimer != null)
            {
                Stop();
            }

            if (dbBackupRetentionPeriod == 0)
            {
                return;
            }

            try
            {
                if (!fileSystem.Directory.Exists(backupsDirectory))
                {
                    fileSystem.Directory.CreateDirectory(backupsDirectory);
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is System.IO.IOException)
            {
                // The failure is only logged. The timer below is still created, and each tick then
                // traces the missing directory and returns.
                logger.Error(ex, "Failed to create RavenDB backup directory. Unable to start purge backup task.");
            }

            var period = Convert.ToInt32(TimeSpan.FromHours(1).TotalMilliseconds);
            var dueTime = Convert.ToInt32(TimeSpan.FromMinutes(20).TotalMilliseconds);
            // Timer takes milliseconds: 20 minutes is 1,200,000 and one hour is 3,600,000. The
            // callback runs on a thread-pool thread.
            purgeTimer = new Timer(TimerCallback, null, dueTime, period);
            // The timer is already running when the caller resumes after this yield.
            await Task.Yield();
        }

        public void Stop()
        {
            purgeTimer?.Dispose();
            purgeTimer = null;
        }

        private void TimerCallback(object stateInfo = null)
        {
            PurgeBackups();
        }
    }
}
