/*
 * Rewrites every WallConfigs document in the WallData database on a local server, replacing the
 * numeric OpenLastLayoutOnStartup flag with a string OpenLayoutOnStartup setting.
 */
using System;
using Administration.Service.Migrations.Abstraction;
using Raven.Client.Documents;
using Raven.Client.Documents.Operations;
using static Administration.Service.Migrations.MigrationHelper;

namespace Administration.Service.Migrations.Post
{
    public class OpenLastLayoutSettingsConfigMigration : Migration, IStaticMigration
    {
        public override string MigrationName => "OpenLastLayoutSettingsConfigMigration";
        public Version MigrationTargetVersion => new Version(1, 11, 0);
        public MigrationStages Stage => MigrationStages.Preprocess;
        public override bool Required() => true;

        public override bool Migrate()
        {
            using (var store = new DocumentStore { Urls = new string[] { "http://127.0.0.1:19820" }, Database = "WallData" })
            using (var session = store.Initialize().OpenSession())
            {
                // Runs on the server: 1 becomes "Last" and 0 becomes "None", any other value sets
                // nothing, and the old field is removed from every document in all cases.
                var patchOp = new PatchByQueryOperation(
                    "from WallConfigs \r\n" +
                    "update {\r\n" +
                    "    if (this.LayoutSettings.OpenLastLayoutOnStartup == 1) this.LayoutSettings.OpenLayoutOnStartup = \"Last\";\r\n" +
                    "    if (this.LayoutSettings.OpenLastLayoutOnStartup == 0) this.LayoutSettings.OpenLayoutOnStartup = \"None\";\r\n" +
                    "    delete this.LayoutSettings.OpenLastLayoutOnStartup;\r\n" +
                    "}");

                store.Operations.Send(patchOp);
                session.SaveChanges();
            }
            
            // Always returns true; an exception from the store or the patch is not caught here and
            // reaches the caller.
            return true;
        }
    }
}
