using Administration.Service.Migrations.OnUninstall;
using Administration.Service.Migrations.Abstraction;
using NLog;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public class DdctRegistryCleanup : IMigrationPart
    {
        private readonly IClearDataService clearDataService;

        public DdctRegistryCleanup(IClearDataService clearDataService)
        {
            this.clearDataService = clearDataService;
        }

        public string MigrationName => "DdctRegistryCleanup";
        public bool Required() => true;

        public bool Migrate()
        {
            clearDataService.ClearAllData();
            return true;
        }
    }
}
