/*
 * Static migration targeting version 1.8.0 in the Preprocess stage. It groups a single part whose
 * name matches TagsDatabaseFileMove's MigrationName, and Required always returns true.
 */
using System;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Migrations.Pre
{
    public class TagsDatabaseMigration : Service.Migrations.Abstraction.Migration, IStaticMigration
    {
        public TagsDatabaseMigration(params IMigrationPart[] migrations) : base(migrations)
        {
            ChildMigrations.Add("TagsDatabaseFileMove");
        }

        public override string MigrationName => "TagsDatabaseMigration";

        public Version MigrationTargetVersion => new Version(1, 8, 0);

        public MigrationHelper.MigrationStages Stage => MigrationHelper.MigrationStages.Preprocess;

        public override bool Required()
        {
            return true;
        }
    }
}
