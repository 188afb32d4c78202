/*
 * Groups the five Ddct parts as a static migration targeting version 1.6.0 in the Preprocess
 * stage, so MigrationService places it at the front of the 1.6.0 cycle. The child names equal each
 * part's MigrationName, and Required always returns true.
 */
using System;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Migrations.Pre
{
    public class DdctMigration : Service.Migrations.Abstraction.Migration, IStaticMigration
    {
        public DdctMigration(params IMigrationPart[] migrations) : base(migrations)
        {
            ChildMigrations.Add("DdctRenameBlueprintWall");
            ChildMigrations.Add("DdctRenameChildWall");
            ChildMigrations.Add("DdctChildWallImport");
            ChildMigrations.Add("DdctRegistryCleanup");
            ChildMigrations.Add("DdctFileCleanup");
        }

        public override string MigrationName => "DdctMigration";

        public Version MigrationTargetVersion => new Version(1, 6, 0);

        public MigrationHelper.MigrationStages Stage => MigrationHelper.MigrationStages.Preprocess;

        public override bool Required()
        {
            return true;
        }
    }
}
