using System;
using System.Collections.Generic;
using System.Linq;
using Administration.Service.Migrations.Abstraction;
using Core.Utility.Registry;
using Microsoft.Win32;
using NLog;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.X64
{
    public class X64RunKeyMigration : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelp;


        private string oldRunKey;
        private string installKey64;


        public X64RunKeyMigration(IMigrationHelper migrationHelp, IRegistryService registryService)
        {
            this.registryService = registryService;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelp = migrationHelp;
        }

        public string MigrationName => "X64RunKeyMigration";
        public bool Required() => true;

        public bool Migrate()
        {
            InitialiseMigration();
            MigrateRunKeys();
            return true;
        }

        private void InitialiseMigration()
        {
            installKey64 = migrationHelp.InstallKey;
            oldRunKey = migrationHelp.RunKey;

            using (var baseKey = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                if (registryService.KeyExists(baseKey, oldRunKey + "\\backup"))
                {
                    oldRunKey += "\\backup";
                }
            }
        }

        private List<string> FindRunKeys()
        {
            using (var subKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, installKey64, false, RegistryView.Registry64))
            {
                var runKeyNames = new List<string>();
                foreach (var wallInstallName in subKey.GetSubKeyNames())
                {
                    using (var wallSubKey = subKey.OpenSubKey(wallInstallName))
                    {
                        var wallId = wallSubKey.GetValue(migrationHelp.WallIdValueName)?.ToString();
                        if (!string.IsNullOrWhiteSpace(wallId))
                        {
                            logger.Trace($"Wall {wallId} found for run key migration");
                            runKeyNames.Add(wallId);
                        }
                    }
                }
                return runKeyNames;
            }
        }

        private void MigrateRunKeys()
        {
            logger.Trace($"Migrating Run Keys from {oldRunKey} (32Bit)to {migrationHelp.RunKey} (64Bit)");

            var runKeyNames = FindRunKeys();

            using (var oldRunKeySubKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, oldRunKey, true, RegistryView.Registry32))
            {
                using (var newRunKeySubKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelp.RunKey, true, RegistryView.Registry64))
                {
                    var keyNamesToMove = oldRunKeySubKey.GetValueNames().Where(x => runKeyNames.Contains(x));

                    foreach (var runkeyName in keyNamesToMove)
                    {
                        var registryData = oldRunKeySubKey.GetValue(runkeyName);

                        if (registryData != null)
                        {
                            logger.Trace($"Moving {runkeyName}");

                            newRunKeySubKey.SetValue(runkeyName, registryData, oldRunKeySubKey.GetValueKind(runkeyName));

                            oldRunKeySubKey.DeleteValue(runkeyName);
                        }
                    }

                    newRunKeySubKey.Flush();
                }
                oldRunKeySubKey.Flush();
            }

            logger.Trace($"Completed Run Keys Migration");
        }
    }
}
