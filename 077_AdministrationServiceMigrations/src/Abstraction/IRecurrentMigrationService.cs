/*
 * Holds the recurrent migration steps and returns the list of steps to run for a given current
 * version.
 */
using System;
using System.Collections.Generic;

namespace Administration.Service.Migrations.Abstraction
{
    public interface IRecurrentMigrationService
    {
        List<IRecurrentMigration> RecurrentMigrations { get; }

        List<IMigrationPart> GetMigrations(Version currentVersion);
    }
}
