/*
 * A migration step bound to one target version and one migration stage.
 */
using System;

namespace Administration.Service.Migrations.Abstraction
{
    public interface IStaticMigration : IMigrationPart
    {
        Version MigrationTargetVersion { get; }

        MigrationHelper.MigrationStages Stage { get; }
    }
}
