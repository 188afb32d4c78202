/*
 * Moves the WallData database's configuration folder aside to a backup name while the database
 * service is stopped, then restarts the service. Migrate checks that the folder exists, stops the
 * service, moves the folder and restarts the service in a finally block, so a failed move still
 * leaves the service started. Failures are logged rather than thrown, and the base migration runs
 * afterwards in every case.
 */
using Administration.Service.Migrations.Abstraction;
using NLog;
using System;
using System.IO.Abstractions;
using System.ServiceProcess;
using static Administration.Service.Migrations.MigrationHelper;

namespace Administration.Service.Migrations.Post
{
    public class DbConfigRemoval : Migration, IStaticMigration
    {
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelper;
        private readonly IFileSystem fileSystem;


        public DbConfigRemoval(IMigrationHelper migrationHelper, IFileSystem fileSystem, params IMigrationPart[] migrations) : base(migrations)
        {
            this.migrationHelper = migrationHelper;
            logger = LogManager.GetCurrentClassLogger();
            this.fileSystem = fileSystem;
        }

        public override string MigrationName => "DbConfigRemoval";
        public Version MigrationTargetVersion => new Version(1, 8, 0);
        public MigrationStages Stage => MigrationStages.Postprocess;
        public override bool Required() => true;

        public override bool Migrate()
        {
            var dataFolder = fileSystem.Path.Combine(migrationHelper.ProgramData, "RavenDB", "Data", "Databases", "WallData", "Configuration");

            try
            {
                if (!fileSystem.Directory.Exists(dataFolder))
                {
                    // Thrown so a missing folder takes the same skip path as a missing service,
                    // because ServiceController also throws InvalidOperationException when the
                    // named service does not exist.
                    throw new InvalidOperationException();
                }

                using (var databaseService = new ServiceController(migrationHelper.DatabaseServiceName))
                {
                    StopService(databaseService);
                    try
                    {
                        MoveConfiguration(databaseService, dataFolder);
                    }
                    finally
                    {
                        StartService(databaseService);
                    }
                }
            }
            catch (InvalidOperationException)
            {
                logger.Warn("Database not found, skipping migration");
            }
            catch (Exception e)
            {
                logger.Error(e);
                logger.Warn($"Skipping migration. You may need to manually remedy database problems if the occur by removing the database configuration folder:{Environment.NewLine}{dataFolder}");
            }

            // Reached on success and after every caught failure, so this migration never reports
            // failure itself; the result comes from the base class and its parts.
            return base.Migrate();
        }

        private void StopService(ServiceController service)
        {
            if (service.Status != ServiceControllerStatus.Stopped)
            {
                logger.Info("Database service found and running, stopping service... (This could take upto 30 seconds to complete)");
                service.Stop();
                // If the service is not Stopped within 30 seconds, a timeout exception reaches the
                // general catch in Migrate and the move is skipped; Refresh updates the cached
                // Status that the next step reads.
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                service.Refresh();
            }
        }

        private void MoveConfiguration(ServiceController service, string configPath)
        {
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                var backupPath = configPath + "_1_7_0_backup";
                // Directory.Move fails when the destination exists, so a backup left by an earlier
                // run is deleted first.
                if (fileSystem.Directory.Exists(backupPath))
                {
                    fileSystem.Directory.Delete(backupPath, true);
                }
                fileSystem.Directory.Move(configPath, backupPath);
            }
            else
            {
                throw new Exception("Database service is not in a stopped state, cannot migrate.");
            }
        }

        private void StartService(ServiceController service)
        {
            // A service that was already stopped before the migration is also started here,
            // because StopService does nothing in that case.
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                logger.Info("Database service restarting... (This could take upto 30 seconds to complete)");
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                service.Refresh();
            }
        }
    }
}
