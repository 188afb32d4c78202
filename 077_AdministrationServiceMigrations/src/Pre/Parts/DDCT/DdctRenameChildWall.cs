/*
 * Renames the child wall's identifiers in both registry views and points its autostart entry at a
 * command that passes the master wall's key name. InitialiseMigration records the child wall's
 * subkey name per view. MigrateChildNames uses those fields together with the master wall found by
 * UpdateWalls, and MoveChildWallFolders runs last. Each Migrate call rescans, so the fields only
 * carry state between these steps.
 */
using System.IO.Abstractions;
using System.Linq;
using Administration.Service.Migrations.Helpers.Interfaces;
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    /// <summary>
    /// Renames child walls to include parent wall in title (upgrades from 1.3). 
    /// </summary>
    public partial class DdctRenameChildWall : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly IEnvironment environment;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelp;

        /// <summary>
        /// Null when no subkey in that view has WallName equal to OemName followed by " Child
        /// Wall".
        /// </summary>
        private string childWall64;
        private string childWall32;

        public DdctRenameChildWall(IMigrationHelper migrationHelp, IRegistryService registryService, IEnvironment environment, IFileSystem fileSystem, IWallXmlConfigHandler wallXmlConfigHandler)
        {
            this.fileSystem = fileSystem;
            this.wallXmlConfigHandler = wallXmlConfigHandler;
            this.registryService = registryService;
            this.environment = environment;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelp = migrationHelp;
        }

        public string MigrationName => nameof(DdctRenameChildWall);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            InitialiseMigration();
            MigrateChildNames();
            MoveChildWallFolders();
            return true;
        }

        private void InitialiseMigration()
        {
            childWall64 = null;
            childWall32 = null;
            string[] wallKeys64;
            string[] wallKeys32;

            using (IRegistryKey key32 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine,
                migrationHelp.InstallKey, true, RegistryView.Registry32))
            using (IRegistryKey key64 = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine,
                migrationHelp.InstallKey, true, RegistryView.Registry64))
            {
                wallKeys64 = key64.GetSubKeyNames();
                wallKeys32 = key32.GetSubKeyNames();

                // There is no break, so if several subkeys match, the last one enumerated wins.
                // The ElementAt/FindIndex lookup just returns wall64 itself, since subkey names
                // within one key are unique.
                foreach (string wall64 in wallKeys64)
                {
                    if (key64.OpenSubKey(wall64).GetValue("WallName") as string == migrationHelp.OemName + " Child Wall")
                    {
                        // Found 64bit Child Wall
                        childWall64 = wallKeys64.ElementAt(wallKeys64.ToList().FindIndex(x => x.Equals(wall64)));
                        logger.Trace($"64 bit Child Wall key path: {childWall64}");
                    }
                }

                foreach (string wall32 in wallKeys32)
                {
                    if (key32.OpenSubKey(wall32).GetValue("WallName") as string == migrationHelp.OemName + " Child Wall")
                    {
                        // Found 32bit Child Wall
                        childWall32 = wallKeys32.ElementAt(wallKeys32.ToList().FindIndex(x => x.Equals(wall32)));
                        logger.Trace($"32 bit Child Wall key path: {childWall32}");
                    }
                }
            }
        }

        private void MigrateChildNames()
        {
            if (childWall64 != null)
            {
                logger.Debug($"Found 64bit Child Wall on {childWall64}, migrating to new childwall naming convention");
                // The wall's display name is read back through the path overload. It is used both
                // in the new WallId and as the name of a Run value to remove.
                string wallName = registryService.GetRegistryStringKeyValue($"{migrationHelp.InstallKey}\\{childWall64}",
                    "WallName");

                string parentId = UpdateWalls(RegistryView.Registry64, wallName);

                // Example: WallName "Oem Child Wall" and WallIdValueName WallId give the WallId
                // value WallId_Oem Child Wall. The new Run value name is WallId_ plus the master's
                // key name.
                registryService.SetRegistryKeyValue($"{migrationHelp.InstallKey}\\{childWall64}", migrationHelp.WallIdValueName,
                    $"{migrationHelp.WallIdValueName}_{wallName}");

                string childWallRunKey = $"{migrationHelp.WallIdValueName}_{parentId}";
                // Builds the autostart command: the quoted 64-bit Program Files path to the wall
                // executable, with %ProgramW6432% expanded, followed by -i and the master's key
                // name. When UpdateWalls finds no master, parentId is null, so both the Run value
                // name and the -i argument end with nothing after them.
                string childWallExePath = environment.ExpandEnvironmentVariables($"\"%ProgramW6432%\\{migrationHelp.OemName}\\{migrationHelp.OemApplicationName}\\Wall\\{migrationHelp.OemApplicationName} Wall.exe\" -i {parentId}");

                registryService.SetRegistryKeyValue(migrationHelp.RunKey, childWallRunKey, childWallExePath);

                // The new Run value is written before the old ones, named after the display name
                // and after the child's key name, are deleted.
                registryService.DeleteRegistryValue(migrationHelp.RunKey, wallName);

                registryService.DeleteRegistryValue(migrationHelp.RunKey, childWall64);
            }

            if (childWall32 != null)
            {
                logger.Debug($"Found 32bit Child Wall on {childWall32}, migrating to new childwall naming convention");
                string wallName = registryService.GetRegistryStringKeyValue($"{migrationHelp.InstallKey}\\{childWall32}",
                    "WallName");
                string parentId = UpdateWalls(RegistryView.Registry32, wallName);

                registryService.SetRegistryKeyValue($"{migrationHelp.InstallKey}\\{childWall32}", migrationHelp.WallIdValueName,
                    $"{migrationHelp.WallIdValueName}_ {wallName}");

                // The 32-bit Run key is addressed explicitly through WOW6432Node:
                // SOFTWARE\Microsoft\... becomes SOFTWARE\WOW6432Node\Microsoft\.... The
                // executable path uses %ProgramFiles(x86)%.
                string runKey = migrationHelp.RunKey.Replace("SOFTWARE\\", "SOFTWARE\\WOW6432Node\\");
                string childWallRunKey = $"{migrationHelp.WallIdValueName}_{parentId}";
                string childWallExePath = environment.ExpandEnvironmentVariables($"\"%ProgramFiles(x86)%\\{migrationHelp.OemName}\\{migrationHelp.OemApplicationName}\\Wall\\{migrationHelp.OemApplicationName} Wall.exe\" -i {parentId}");

                registryService.SetRegistryKeyValue(runKey, childWallRunKey, childWallExePath);

                registryService.DeleteRegistryValue(runKey, wallName);

                registryService.DeleteRegistryValue(runKey, childWall32);
            }
        }

        /// <summary>
        /// Returns the key name of the first wall in the given view whose IsMasterWall value reads
        /// 1, after setting that wall's ChildWall value to its own key name. Returns null if none
        /// matches. wallName is only used in the log.
        /// </summary>
        private string UpdateWalls(RegistryView registryView, string wallName)
        {
            using (IRegistryKey key = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, migrationHelp.InstallKey, false, registryView))
            {
                string[] wallKeys = key.GetSubKeyNames();

                foreach (string wallKeyName in wallKeys)
                {
                    using (IRegistryKey wallKey = key.OpenSubKey(wallKeyName))
                    {
                        if (registryService.GetRegistryIntKeyValue(wallKey, migrationHelp.IsMasterWallValueName) == 1)
                        {
                            // If the wall is not the child wall
                            logger.Debug($"Found wall named {wallName} on {wallKey} and setting {wallKey} Child Wall value to {wallKeyName}");
                            registryService.SetRegistryKeyValue($"{migrationHelp.InstallKey}\\{wallKeyName}", "ChildWall", wallKeyName);
                            return wallKeyName;
                        }
                    }
                }

                return null;
            }
        }
    }
}
