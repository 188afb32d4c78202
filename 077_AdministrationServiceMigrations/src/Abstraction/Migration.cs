/*
 * Base class for a migration step that runs other steps as children. Subclasses pass the candidate
 * child steps to the constructor and fill ChildMigrations with the names to run. The default
 * Migrate runs those names in list order, so a subclass controls both which children run and their
 * sequence.
 */
using Administration.Service.Migrations.Abstraction;
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace Administration.Service.Migrations.Abstraction
{
    public abstract class Migration : IMigrationPart
    {
        private readonly List<string> childMigrations = new List<string>();

        protected List<string> ChildMigrations => childMigrations;
        public abstract string MigrationName { get; }

        private readonly ILogger logger;
        private readonly IMigrationPart[] migrations;

        protected Migration(params IMigrationPart[] migrations)
        {
            this.logger = LogManager.GetCurrentClassLogger();

            this.migrations = migrations;
        }

        public abstract bool Required();

        public virtual bool Migrate()
        {
            return PerformChildMigrations();
        }

        /// <summary>
        /// Each listed name is matched to the first candidate with that MigrationName, and a name
        /// with no match counts as a failure. Every child still runs after a failure. The result is
        /// true only if all of them succeed, and an empty list returns true.
        /// </summary>
        protected bool PerformChildMigrations()
        {
            var success = true;

            foreach (var childName in ChildMigrations)
            {
                var child = migrations.FirstOrDefault((x => x.MigrationName == childName));

                var result = child?.Migrate() ?? false;

                if (result)
                {
                    logger.Info($"Child migration {childName} phase successful.");
                }
                else
                {
                    logger.Info($"Child migration {childName} phase failed");
                    success = false;
                }
            }

            return success;
        }
    }
}
