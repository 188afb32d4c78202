using System.Collections.Generic;
using System.Linq;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Migrations
{
    public class StaticMigrationService : IStaticMigrationService
    {
        private readonly IStaticMigration[] staticMigrations;

        public StaticMigrationService(params IStaticMigration[] staticMigrations)
        {
            this.staticMigrations = staticMigrations;
        }

        public List<IStaticMigration> StaticMigrations => staticMigrations.ToList();

        public List<IMigrationPart> GetMigrations(MigrationHelper.MigrationStages stage, System.Version version)
        {
            return staticMigrations
                .Where(x => x.MigrationTargetVersion == version && x.Stage == stage)
                .Cast<IMigrationPart>()
                .ToList();
        }

        /// <summary>
        /// Only targets ones that change the database structure.
        /// Current this is required in order to know how to stamp the registry after migration complete (assume current version).
        /// </summary>
        public List<System.Version> GetStaticVersionTargets(System.Version minVersion, System.Version maxVersion)
        {
            return staticMigrations.Where(x => x.MigrationTargetVersion > minVersion && x.MigrationTargetVersion <= maxVersion)
                .Select(x => x.MigrationTargetVersion)
                .Distinct()
                .OrderBy(x => x)
                .Select(x => x)
                .ToList();
        }
    }
}
