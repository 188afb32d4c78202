/*
 * Static migration for target version 1.5.0 in the Preprocess stage. It groups the install-key,
 * run-key and security parts by their MigrationName strings, and Required always returns true.
 */
using System;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Migrations.Pre
{
    public class X64Migration : Service.Migrations.Abstraction.Migration, IStaticMigration
    {
        public X64Migration(params IMigrationPart[] migrations) : base(migrations)
        {
            ChildMigrations.Add("X64InstallKeyMigration");
            ChildMigrations.Add("X64RunKeyMigration");
            ChildMigrations.Add("X64SecurityMigration");
        }

        public override string MigrationName => "X64Migration";

        public Version MigrationTargetVersion => new Version(1, 5, 0);

        public MigrationHelper.MigrationStages Stage => MigrationHelper.MigrationStages.Preprocess;

        public override bool Required()
        {
            return true;
        }
    }
}
