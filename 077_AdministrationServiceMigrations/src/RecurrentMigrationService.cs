/*
 * Selects the recurrent migrations whose version window contains a given cycle target.
 * MigrationService runs them between the Preprocess and Main static steps.
 */
using System.Collections.Generic;
using System.Linq;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Migrations
{
    public class RecurrentMigrationService : IRecurrentMigrationService
    {
        private readonly IRecurrentMigration[] recurrentMigrations;

        public RecurrentMigrationService(params IRecurrentMigration[] recurrentMigrations)
        {
            this.recurrentMigrations = recurrentMigrations;
        }

        public List<IRecurrentMigration> RecurrentMigrations => recurrentMigrations.ToList();

        public List<IMigrationPart> GetMigrations(System.Version currentVersion)
        {
            // The window is half-open: start 1.2 and end 1.5 select targets 1.2 and 1.4.9, but not
            // 1.5 or 1.1.
            return recurrentMigrations.Where(x =>
                    currentVersion >= x.MigrationStartVersion &&
                    currentVersion < x.MigrationEndVersion)
                .Cast<IMigrationPart>()
                .ToList();
        }
    }
}
