/*
 * Clears wall data by handing the whole job to the injected clear-data service, then reports
 * success; any exception from the service propagates to the caller.
 */
using Administration.Service.Migrations.OnUninstall;
using Administration.Service.Migrations.Abstraction;
using NLog;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public partial class DdctRegistryCleanup : IMigrationPart
    {
        private readonly IClearDataService clearDataService;

        private bool ClearWallData()
        {
            clearDataService.ClearAllData();
            return true;
        }
    }
}
