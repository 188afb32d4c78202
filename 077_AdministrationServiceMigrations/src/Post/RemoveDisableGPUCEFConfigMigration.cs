/*
 * Removes the disable-gpu entry from the browser command-line arguments in the GlobalWallConfig
 * document of the WallData database on a local server.
 */
using Administration.Service.Migrations.Abstraction;
using Raven.Client.Documents;
using Raven.Client.Documents.Commands.Batches;
using Raven.Client.Documents.Operations;
using System;
using static Administration.Service.Migrations.MigrationHelper;

namespace Administration.Service.Migrations.Post
{
    public class RemoveDisableGPUCEFConfigMigration : Migration, IStaticMigration
    {
        public override string MigrationName => "RemoveDisableGPUCEFConfigMigration";
        public Version MigrationTargetVersion => new Version(1, 10, 0);
        public MigrationStages Stage => MigrationStages.Preprocess;
        public override bool Required() => true;

        public override bool Migrate()
        {
            using (var store = new DocumentStore { Urls = new string[] { "http://127.0.0.1:19820" }, Database = "WallData" })
            using (var session = store.Initialize().OpenSession())
            {
                var patch = new PatchRequest
                {
                    Script = @"delete this.BrowserConfiguration.CommandLineArguments['disable-gpu'];"
                };

                // The patch is only queued on the session and is sent by SaveChanges below; the
                // null change vector applies it to whatever version the document has, and the null
                // last argument gives no alternate patch when the document is missing.
                session.Advanced.Defer(new PatchCommandData("GlobalWallConfig", null, patch, null));

                session.SaveChanges();
            }

            return true;
        }
    }
}
