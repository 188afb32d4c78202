/*
 * Contract with one operation that clears all data.
 */
using System.Security;

namespace Administration.Service.Migrations.OnUninstall
{
    public interface IClearDataService
    {
        void ClearAllData();
    }
}
