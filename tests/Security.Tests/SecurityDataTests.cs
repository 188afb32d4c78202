using System;
using System.IO;
using System.Linq;
using FluentNHibernate.Cfg.Db;
using NHibernate.Linq;
using Security.Data;
using Security.Data.DtoEntityMapping;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;
using Xunit;

namespace Security.Tests
{
    public class SecurityDataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "Security.Tests." + Guid.NewGuid().ToString("N"));

        private string DatabaseFile => Path.Combine(folder, "security.db");

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FailedTransactionIsRolledBackAndRethrown()
        {
            var connector = Open();
            var transactionWrapper = new TransactionWrapper(connector.Session);
            transactionWrapper.AddOperation((session, transaction) => session.Save(new SecurityServerEntity("Server", new Uri("http://localhost/"))));
            transactionWrapper.AddOperation((session, transaction) => throw new InvalidDataException());

            Assert.Throws<InvalidDataException>(() => transactionWrapper.ExecuteOperations());
            Assert.Throws<InvalidOperationException>(() => new TransactionWrapper(connector.Session).ExecuteOperations());

            using (var session = connector.Session.CreateSession())
            {
                Assert.Empty(session.Query<SecurityServerEntity>().ToList());
            }

            connector.Close();
        }

        [Fact]
        public void ProviderGroupDtoIsCreatedFromAProviderEntity()
        {
            var entity = new SecurityEntity("Cameras", "Cameras", new SecurityTypeEntity(SecurityEntityTypes.Provider), new SecurityWallEntity("Wall 1", "8081"));

            var providerGroup = Assert.IsType<SecurityProviderGroup>(new DtoFactory(new SecurityUserFactory()).CreateDtoFrom(entity));
            Assert.Equal("Cameras", providerGroup.Name);
        }

        // The file is opened without the dongle's key: the tests begin behind the licence check.
        private SecurityDatabaseConnector Open()
        {
            Directory.CreateDirectory(folder);
            var connector = new SecurityDatabaseConnector(new System.IO.Abstractions.FileSystem(), null, null);
            connector.Connect(SQLiteConfiguration.Standard.UsingFile(DatabaseFile));
            connector.Open();
            return connector;
        }
    }
}
