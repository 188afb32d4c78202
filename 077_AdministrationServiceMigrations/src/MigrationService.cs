/*
 * Brings an installation from the version stamped in the registry up to the running entry
 * assembly's version by running migration parts in ordered cycles, and manages that stamp.
 * PerformMigrations builds one cycle per static target version, putting the Preprocess, recurrent,
 * Main and Postprocess steps in that order, and stops at the first failing part. The stamp is the
 * Version value under HKLM InstallKey in the 64-bit view. Migrate does not write it; VersionStamp
 * is the separate call that records the current version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations
{
    public class MigrationService : IMigrationService
    {
        private const string VersionKey = "Version";
        private readonly IStaticMigrationService staticMigrationService;
        private readonly IRecurrentMigrationService recurrentMigrationService;
        private readonly IRegistryService registryService;
        private readonly IMigrationHelper migrationHelper;
        private readonly ILogger logger;

        public MigrationService(
            IMigrationHelper migrationHelper,
            IRegistryService registryService,
            IStaticMigrationService staticMigrationService,
            IRecurrentMigrationService recurrentMigrationService)
        {
            this.migrationHelper = migrationHelper;
            this.staticMigrationService = staticMigrationService;
            this.recurrentMigrationService = recurrentMigrationService;
            this.registryService = registryService;
            logger = LogManager.GetCurrentClassLogger();
        }

        public bool Migrate()
        {
            return PerformMigrations();
        }

        public void VersionStamp()
        {
            using (IRegistryKey versionStampKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry64))
            {
                Version currentVersion = GetCurrentVersion();
                logger.Info($"Restamping previous version to current version {currentVersion}");
                registryService.SetRegistryKeyValue(versionStampKey, VersionKey, currentVersion.ToString(), RegistryValueKind.String);
            }
        }

        public void RemoveVersionStamp()
        {
            using (IRegistryKey versionStampKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry64))
            {
                logger.Info("Removing previous version stamp");
                registryService.DeleteRegistryValue(versionStampKey, VersionKey);
            }
        }

        public void Uninstall()
        {
            RemoveVersionStamp();
        }

        private Version GetCurrentVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version;
        }

        /// <summary>
        /// A blank or unparsable stamp also falls back to 1.0. So after Uninstall removes the
        /// stamp, every static target above 1.0 runs again.
        /// </summary>
        private Version GetPreviousVersion()
        {
            using (IRegistryKey versionStampKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, false, RegistryView.Registry64))
            {
                string prevVer = registryService.GetRegistryStringKeyValue(versionStampKey, VersionKey);
                if (!string.IsNullOrWhiteSpace(prevVer))
                {
                    if (Version.TryParse(prevVer, out Version previousVersion))
                    {
                        return previousVersion;
                    }
                }
                // If no version is stamped then the last known installed version is 1.0
                return new Version(1, 0);
            }
        }

        private bool PerformMigrations()
        {
            Version previousVersion = GetPreviousVersion();
            Version currentVersion = GetCurrentVersion();

            List<Version> staticMigrations = staticMigrationService.GetStaticVersionTargets(previousVersion, currentVersion);
            if (!staticMigrations.Any(x => x.Equals(currentVersion)))
            {
                staticMigrations.Add(currentVersion);
            }

            foreach (Version migrationTarget in staticMigrations)
            {
                logger.Info($"Commencing migration cycle for version {migrationTarget}");
                List<IMigrationPart> cycle = new List<IMigrationPart>();

                // Add preprocessing first
                cycle.AddRange(staticMigrationService.GetMigrations(MigrationHelper.MigrationStages.Preprocess, migrationTarget));

                // Embedded and Dynamic migrations become part of the main process.
                cycle.AddRange(recurrentMigrationService.GetMigrations(migrationTarget));
                // Recurrent parts match when the target falls in their half-open start/end range.
                // Static parts match only when their target version equals this one exactly and
                // their stage matches.
                cycle.AddRange(staticMigrationService.GetMigrations(MigrationHelper.MigrationStages.Main, migrationTarget));

                // Add postprocessing last
                cycle.AddRange(staticMigrationService.GetMigrations(MigrationHelper.MigrationStages.Postprocess, migrationTarget));

                // A failure ends the whole run: later targets are skipped, parts that already ran
                // keep their changes, and false goes back to Migrate's caller.
                if (!DoMigrationPhase(cycle))
                {
                    logger.Info($"Migration cycle failed for version {migrationTarget}. Migrations failed.");
                    return false;
                }

                logger.Info($"Completing migration cycle for version {migrationTarget}");
            }
            logger.Info("Migrations completed successfully");
            return true;
        }

        /// <summary>
        /// Runs the parts in list order and stops at the first whose Migrate returns false.
        /// Required is not consulted here, and an exception from a part is not caught, so it
        /// propagates out of Migrate.
        /// </summary>
        private bool DoMigrationPhase(List<IMigrationPart> migrationList)
        {
            // Migrate in order.
            foreach (IMigrationPart migration in migrationList)
            {
                logger.Info("Commencing migration " + migration.MigrationName);
                if (migration.Migrate())
                {
                    logger.Info("Migration success - " + migration.MigrationName);
                    continue;
                }

                logger.Fatal("Migration failed - " + migration.MigrationName);
                return false;
            }

            return true;
        }
    }
}
