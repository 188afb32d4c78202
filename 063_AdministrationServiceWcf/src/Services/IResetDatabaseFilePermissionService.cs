/*
 * Contract for resetting the permissions of one database file, given its name.
 */
namespace Administration.Service.Wcf.Services
{
    public interface IResetDatabaseFilePermissionService
    {
        void PerformReset(string fileName);
    }
}
