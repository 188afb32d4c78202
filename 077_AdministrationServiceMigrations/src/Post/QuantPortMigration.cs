/*
 * For each install subkey under the install key in the 64-bit LocalMachine registry view, copies
 * the old port value to the collaboration port value name and then deletes the old value. Each
 * subkey is opened, changed and flushed on its own, and the base migration runs once the loop
 * ends.
 */
using System;
using Administration.Service.Migrations.Abstraction;
using Core.Utility.Registry;
using Microsoft.Win32;
using NLog;
using static Administration.Service.Migrations.MigrationHelper;

namespace Administration.Service.Migrations.Post
{
    /// <summary>
    /// The Collaboration Port was previously QuantPort however this was remvoed in Wall Collab, cant really fix registry though as Canvas Port belongs to Wall Android Service
    /// this migration could be removed if Wall Android moves to a better/nicer port system :/
    /// </summary>
    public class QuantPortMigration : Migration, IStaticMigration
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelper;

        public QuantPortMigration(IMigrationHelper migrationHelper, IRegistryService registryService, params IMigrationPart[] migrations) : base(migrations)
        {
            this.registryService = registryService;
            this.migrationHelper = migrationHelper;
            logger = LogManager.GetCurrentClassLogger();
        }

        public override string MigrationName => "QuantPortMigration";
        public Version MigrationTargetVersion => new Version(1, 5, 0);
        public MigrationStages Stage => MigrationStages.Postprocess;
        public override bool Required() => true;

        public override bool Migrate()
        {
            logger.Trace("Moving Collaboration Port Values");

            using (var subKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelper.InstallKey, true, RegistryView.Registry64))
            {
                foreach (var wallInstallName in registryService.GetSubKeysNames(subKey))
                {
                    using (var wallSubKey = registryService.OpenOrCreateSubKey(subKey, wallInstallName))
                    {
                        logger.Trace($"Remapping {wallInstallName}");

                        // The old value is read through the string accessor and stored under the
                        // new name as a DWord before the old name is deleted, so the value is
                        // copied before it is removed.
                        var collaborationPortValue = registryService.GetRegistryStringKeyValue(wallSubKey, migrationHelper.QuantPortValueName);

                        registryService.SetRegistryKeyValue(wallSubKey, migrationHelper.CollaborationPortValueName, collaborationPortValue, RegistryValueKind.DWord);
                        registryService.DeleteRegistryValue(wallSubKey, migrationHelper.QuantPortValueName);

                        // Flush writes this child key's changes to the registry before the key is
                        // disposed and the next install is processed.
                        wallSubKey.Flush();
                    }
                }
            }

            logger.Trace("Collaboration Port migration complete");
            // An exception from any registry call leaves the loop, so later installs are not
            // remapped and this line is not reached.
            return base.Migrate();
        }
    }
}
