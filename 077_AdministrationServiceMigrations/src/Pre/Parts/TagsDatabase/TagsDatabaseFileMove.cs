using System;
using System.Data.SQLite;
using System.IO;
using Administration.Service.Migrations.Abstraction;
using NLog;
using Core.Utility.Factories;
using Core.Utility.Registry;
using Microsoft.Win32;
using SystemInterface.Microsoft.Win32;

namespace Administration.Service.Migrations.Pre.Parts.TagsDatabase
{
    public partial class TagsDatabaseFileMove : IMigrationPart
    {
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly TagsDatabaseMigrationHelper tagsDatabaseMigrationHelper;

        private const string Backup = ".backup";

        public TagsDatabaseFileMove(TagsDatabaseMigrationHelper tagsDatabaseMigrationHelper, IRegistryService registryService,
            IMigrationHelper migrationHelper, ISystemWrapperFactory systemWrapperFactory)
        {
            this.migrationHelper = migrationHelper;
            this.systemWrapperFactory = systemWrapperFactory;
            this.tagsDatabaseMigrationHelper = tagsDatabaseMigrationHelper;
            this.registryService = registryService;

            logger = LogManager.GetCurrentClassLogger();
        }

        public string MigrationName => nameof(TagsDatabaseFileMove);

        public bool Required()
        {
            return true;
        }

        public bool Migrate()
        {
            // If this is a fresh install, we don't need to migrate any data, just return
            if (tagsDatabaseMigrationHelper.IsFreshInstall())
            {
                logger.Trace("Detected a fresh install, no data migration required");
                return true;
            }

            MigrateTagsDatabaseFile();
            logger.Trace("Migrated the Tags database from v1.12.1 format to v1.13.0");
            MoveTagsDatabaseFile();
            return true;
        }

        private void MigrateTagsDatabaseFile()
        {
            try
            {
                // Update tag file path to new v1.13.0 location
                // Migration helper will return the correct path against the appropriate registry root key
                string tagsDatabaseFilePath = tagsDatabaseMigrationHelper.TagsDatabaseFilepath();

                // If the database file doesn't exist, then there's nothing to migrate and we can just return.
                if (!File.Exists(tagsDatabaseFilePath))
                {
                    // Special case handling for users that are upgrade from pre v1.9.1. The original code for backing up the Tags database was broken for this version and did not move the file.
                    // Since we have copies of all previous installations of Wall which included a copy of the original code and the database, we do an additional search for those database files
                    // and attempt to migrate them to the new location.

                    if (!MigratePre191Databases())
                    {
                        // No database file found to migrate. 
                        logger.Debug($"No database file found at {tagsDatabaseFilePath}");
                    }
                    return;
                }

                // Open the tags database and scrub of any binary conent.
                using (SQLiteConnection sqLiteConnection = new SQLiteConnection($@"Data Source=""{tagsDatabaseFilePath}""; Pooling=False"))
                {
                    sqLiteConnection.Open();

                    int scrubbingRowsAffected;

                    using (SQLiteCommand sqLiteCommand =
                        new SQLiteCommand("REPLACE INTO TAGS(NAME,VALUE) VALUES('SCRUB',zeroblob(512));DELETE FROM TAGS WHERE NAME='SCRUB';VACUUM",
                            sqLiteConnection))
                    {
                        scrubbingRowsAffected = sqLiteCommand.ExecuteNonQuery();
                    }

                    sqLiteConnection.Close();
                    sqLiteConnection.Dispose();

                    logger.Trace($"{scrubbingRowsAffected} rows affected when scrubbing the Tags database.");
                }

                // Copy Tags memory database to Program Files location.

                // v1.13.0 is copying the actual db file in ProgramData to Program Files.
                // FOR v1.12.1 and below:
                //     Backup file is a copy of the file in ProgramData (not itself a db at launch)
                //     and note: will NOT exist at loacation for v1.12.1 and below. Entirely enough to copy
                //     either the file in ProgramData or the backup file to Program Files location for this purpose.
                //     Both file copies of source data file to destination are the same.

                File.Copy(tagsDatabaseFilePath, tagsDatabaseMigrationHelper.TagsDatabaseInstallationPath(), true);
            }
            catch (Exception exception)
            {
                // Log error and continue
                logger.Error($"Error migrating tags database: {exception.Message}");
            }
        }

        private bool MigratePre191Databases()
        {
            // Lets see if we can find any traces of v1.8.7 --> v1.9.0 content.
            string pre191TagsFilepath = tagsDatabaseMigrationHelper.TagsDatabasePath191(true);
            string pre191BackupFilepath = pre191TagsFilepath + Backup;

            // Check for a db backup file or a db file in the old v1.9.1 database folder
            return (File.Exists(pre191TagsFilepath) && MigrateDbFile(pre191TagsFilepath))
                   || (File.Exists(pre191BackupFilepath) && MigrateDbFile((pre191BackupFilepath)));
        }

        /// <summary>
        /// Attempt to migrate a 1.9.1 database file to the new location
        /// </summary>
        /// <param name="filepath">The path to the database file</param>
        /// <returns>True if the migration did occur</returns>
        private bool MigrateDbFile(string filepath)
        {
            try
            {
                logger.Debug($"Attempting to migrate the file {filepath} to new database location");

                // Get the details of the database file
                string databaseFolder = Path.GetDirectoryName(filepath);
                if (string.IsNullOrEmpty(databaseFolder))
                {
                    return false;
                }

                string databaseFilename = Path.GetFileName(filepath);
                // Migration helper will return the correct path against the appropriate registry root key
                string[] newDatabaseFile = tagsDatabaseMigrationHelper.TagsDatabaseFilepath().Split('\\');
                if (string.IsNullOrEmpty(databaseFilename) || newDatabaseFile.Length < 2)
                {
                    return false;
                }

                // Remove the rowid, wid and version columns, as these didn't exist prior v1.9.1 and the db fields that reference them have since been removed.
                using (SQLiteConnection sqLiteConnection = new SQLiteConnection($@"Data Source=""{filepath}""; Pooling=False"))
                {
                    sqLiteConnection.Open();

                    using (SQLiteCommand sqLiteCommand =
                        new SQLiteCommand(
                            "BEGIN TRANSACTION;ALTER TABLE TAGS RENAME TO TAGS_TMP; CREATE TABLE \"TAGS\" (\"NAME\" TEXT PRIMARY KEY  NOT NULL,\"VALUE\" BLOB);INSERT INTO TAGS(NAME, VALUE) SELECT NAME,VALUE FROM TAGS_TMP;DROP TABLE TAGS_TMP; END TRANSACTION; VACUUM;",
                            sqLiteConnection))
                    {
                        sqLiteCommand.ExecuteNonQuery();
                    }

                    sqLiteConnection.Close();
                    sqLiteConnection.Dispose();
                }

                FileInfo fileInfo = new FileInfo(filepath);
                logger.Trace($"File last modified: {fileInfo.LastWriteTime}, Size: {fileInfo.Length}");
                logger.Debug("Removed redundant database fields from the Tags Database.");

                // Set the filepath registry keys for the Tags Database in Wall and Server.
                string filepathRegistryKeyPath = tagsDatabaseMigrationHelper.TagsDatabaseFilepathRegistryKeyPath;
                using (IRegistryKey filepathRegistryKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, filepathRegistryKeyPath, true, RegistryView.Registry64))
                {
                    registryService.SetRegistryKeyValue(filepathRegistryKey, "BackupPath", filepath.Replace(Backup, string.Empty));
                    registryService.SetRegistryKeyValue(filepathRegistryKey, filepath.EndsWith(Backup) ? "BackupName" : "DBName", databaseFilename, RegistryValueKind.String);
                }

                logger.Debug($"Migration: Updated registry key {filepathRegistryKeyPath}");

                using (IRegistryKey filepathRegistryKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, filepathRegistryKeyPath.Replace(@"Wall\", @"Server\"), true, RegistryView.Registry64))
                {
                    registryService.SetRegistryKeyValue(filepathRegistryKey, "BackupPath", filepath.Replace(Backup, string.Empty));
                    registryService.SetRegistryKeyValue(filepathRegistryKey, filepath.EndsWith(Backup) ? "BackupName" : "DBName", databaseFilename, RegistryValueKind.String);
                }

                logger.Debug($"Migration: Updated registry key {filepathRegistryKeyPath.Replace(@"Wall\", @"Server\")}");

                return true;
            }
            catch (Exception exception)
            {
                // Log error and continue
                logger.Error($"Error migrating tags database: {exception.Message}");
                return false;
            }
        }
    }
}
