/*
 * A migration step bound to a version range, given by start and end versions.
 */
using System;

namespace Administration.Service.Migrations.Abstraction
{
    public interface IRecurrentMigration : IMigrationPart
    {
        Version MigrationStartVersion { get; }

        Version MigrationEndVersion { get; }
    }
}
