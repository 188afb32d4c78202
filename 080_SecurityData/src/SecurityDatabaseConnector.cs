/*
 * Opens the security database as a password-protected SQLite file whose password is derived from
 * the licence serial number. Connect(string) makes sure the file's folder exists, hashes the
 * serial number, and passes the resulting SQLite configuration to the base Connect. NHibernate
 * mappings come from the assembly that holds SecurityRoleMapping.
 */
using System.IO.Abstractions;
using Core.Utility;
using FluentNHibernate.Cfg.Db;
using NHibernate.Cfg;
using Server.DBConnector;
using Shared.Licensing.Interface;
using Core.Infrastructure.Hashing;
using Security.Data.Mappings;

namespace Security.Data
{
    public class SecurityDatabaseConnector : DatabaseConnector, ISecurityDatabaseConnector
    {
        private readonly IFileSystem fileSystem;
        private readonly IHashingService hashingService;
        private readonly ILicensing dongleLicense;

        public SecurityDatabaseConnector(IFileSystem fileSystem, IHashingService hashingService, ILicensing dongleLicense)
        {
            ValueGuard.ThrowIfNull(fileSystem, "fileSystem");

            this.fileSystem = fileSystem;
            this.hashingService = hashingService;
            this.dongleLicense = dongleLicense;
        }

        public override void Connect(string dbFileName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(dbFileName, "dbFileName");

            var directoryName = fileSystem.Path.GetDirectoryName(dbFileName);
            // CreateDirectory does nothing if the folder already exists, so this is safe to repeat
            // on every connect.
            fileSystem.Directory.CreateDirectory(directoryName);

            // The password is the hash of the licence serial number, so the same file opens only
            // when the serial number and hashing give the same value again.
            var hashedSerialNumber = hashingService.GenerateHash(dongleLicense.GetSerialNumber());
            var sqliteConfig =
                SQLiteConfiguration.Standard.UsingFileWithPassword(dbFileName, hashedSerialNumber);

            Connect(sqliteConfig);
        }

        public override System.Reflection.Assembly ResolveMappingAssembly()
        {
            return typeof(SecurityRoleMapping).Assembly;
        }

        /// <summary>
        /// Left empty, so no extra schema step runs.
        /// </summary>
        public override void BuildSchemeOverride(Configuration configuration)
        {
        }
    }
}
