/*
 * Top-level migration contract: run migrations, write or remove a version stamp, and uninstall.
 */
namespace Administration.Service.Migrations.Abstraction
{
    public interface IMigrationService
    {
        bool Migrate();

        void VersionStamp();

        void RemoveVersionStamp();
        
        void Uninstall();
    }
}
