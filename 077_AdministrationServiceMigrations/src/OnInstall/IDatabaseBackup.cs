/*
 * Contract with one operation that backs up the database.
 */
namespace Administration.Service.Migrations.OnInstall
{
    public interface IDatabaseBackup
    {
        void BackupDatabase();
    }
}
