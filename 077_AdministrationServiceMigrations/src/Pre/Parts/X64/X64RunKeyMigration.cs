/*
 * Moves this product's autostart entries from the 32-bit Run key into the 64-bit one.
 * InitialiseMigration picks the source path, preferring a backup subkey of the Run key in HKLM's
 * 32-bit view. Migrate then calls MigrateWallRunKeys before MigrateRunKeys, which reuses that
 * choice.
 */
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.X64
{
    public partial class X64RunKeyMigration : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly IMigrationHelper migrationHelp;
        private readonly IFileSystem fileSystem;

        private string runKey64;
        private string runKey32;

        public X64RunKeyMigration(IMigrationHelper migrationHelp, IRegistryService registryService, IFileSystem fileSystem)
        {
            this.registryService = registryService;
            this.fileSystem = fileSystem;
            logger = LogManager.GetCurrentClassLogger();
            this.migrationHelp = migrationHelp;
        }

        public string MigrationName => nameof(X64RunKeyMigration);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            InitialiseMigration();
            MigrateWallRunKeys();
            MigrateRunKeys();
            return true;
        }

        /// <summary>
        /// Source and target start with the same Run path. Only the source may be redirected to its
        /// backup subkey; the target always stays the real Run key in the 64-bit view.
        /// </summary>
        private void InitialiseMigration()
        {
            // Currently both keys are identical since migration not actually done.
            runKey64 = migrationHelp.RunKey;
            runKey32 = migrationHelp.RunKey;

            using (IRegistryKey baseKey32 = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                if (registryService.KeyExists(baseKey32, runKey32 + "\\backup"))
                {
                    // if the backup key exists, then we should use that instead.
                    runKey32 += "\\backup";
                }
            }
        }

        private void MigrateRunKeys()
        {
            logger.Trace("Ensuring spaces don't exist in key names and migrating run keys to work with x64 variables");
            logger.Trace($"Migrating Autostart Keys from {runKey32} (32Bit) to {runKey64} (64Bit)");

            using (IRegistryKey oldRunKeyHive = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, runKey32, true, RegistryView.Registry32))
            using (IRegistryKey newRunKeyHive = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, runKey64, true, RegistryView.Registry64))
            {
                MoveRunKeyEntries(oldRunKeyHive, newRunKeyHive, RegistryView.Registry64);

                using (IRegistryKey baseKey32 = registryService.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                {
                    // Only the backup is removed: the run key itself holds other programs' entries too.
                    if (runKey32 != migrationHelp.RunKey)
                    {
                        registryService.DeleteRegistrySubKey(baseKey32, runKey32);
                    }
                }
                newRunKeyHive.Flush();
            }

            logger.Trace("Completed Autostart Keys Migration");
        }

        /// <summary>
        /// Gets the product folder name from the source key through NameFromPath, falling back to
        /// the literal shown when that returns null or empty. It strips the spaces and combines the
        /// result with the wall executable name. Get64BitPaths turns that into the list an entry's
        /// command is matched against.
        /// </summary>
        private void MoveRunKeyEntries(IRegistryKey oldKey, IRegistryKey newKey, RegistryView view)
        {
            string oemName = !string.IsNullOrEmpty(NameFromPath(oldKey.Name)) ? NameFromPath(oldKey.Name) : "Nordevia";
            string runKeyOemName = oemName.Replace(" ", string.Empty);

            string file = fileSystem.Path.Combine(runKeyOemName, migrationHelp.WallExeName);

            List<string> goodPathsList = Get64BitPaths(file);

            IDictionary<string, string> oldRunkeys = new Dictionary<string, string>();

            foreach (string valueNameOld in oldKey.GetValueNames())
            {
                // Entries are copied into a dictionary before any move, and the loop below walks a
                // copy of it. Removing moved values from the key and from the dictionary therefore
                // does not disturb iteration.
                oldRunkeys.Add(valueNameOld, oldKey.GetValue(valueNameOld).ToString());
            }

            // The purpose of this is to read through all the entries and remove any white space. Otherwise we can end up with walls due to launch twice.
            foreach (KeyValuePair<string, string> item in oldRunkeys.ToList())
            {
                // An entry belongs to this product when its command contains any of the paths, by
                // a case-sensitive substring test; other entries stay in the 32-bit key. Example:
                // value name My Wall 1 with a matching command moves as MyWall1, stored as a
                // string value.
                bool validEntry = goodPathsList.Any(x => item.Value.Contains(x));
                if (validEntry)
                {
                    string newName = item.Key.Replace(" ", string.Empty);
                    logger.Trace($"Value {item.Value} is a good entry and the new key name is {newName} it is currently set as {item.Key}");
                    registryService.MoveRegistryValue(oldKey, newKey, item.Key, newName, RegistryValueKind.String);
                    oldRunkeys.Remove(item.Key);
                }
            }
        }
    }
}
