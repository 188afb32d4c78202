/*
 * Contract with one operation that installs a registry key.
 */
namespace Administration.Service.Migrations.OnInstall
{
    public interface ILegacyHaspInterfaceRegistryService
    {
        void InstallRegistryKey();
    }
}
