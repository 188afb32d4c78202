/*
 * Holds the static migration steps, lists their target versions for a minimum and maximum version,
 * and returns the steps for one stage and version.
 */
using System;
using System.Collections.Generic;

namespace Administration.Service.Migrations.Abstraction
{
    public interface IStaticMigrationService
    {
        List<IStaticMigration> StaticMigrations { get; }

        List<Version> GetStaticVersionTargets(Version minVersion, Version maxVersion);

        List<IMigrationPart> GetMigrations(MigrationHelper.MigrationStages stage, Version version);
    }
}
