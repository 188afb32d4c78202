/*
 * Copies NLogMaster.config, from an NLog folder beside the running assembly, to NLog.config in the
 * migration helper's ProgramData directory, creating that directory first if needed. When install
 * is false an existing file is kept; when it is true the file is overwritten.
 */
using System.IO;
using System.Reflection;
using Administration.Service.Migrations.Abstraction;

namespace Administration.Service.Services
{
    public interface ILogConfigFileInstaller
    {
        void InstallNLogConfigFile(bool install);
    }

    public class LogConfigFileInstaller : ILogConfigFileInstaller

    {
        private readonly IMigrationHelper migrationHelper;

        public LogConfigFileInstaller(IMigrationHelper migrationHelper)
        {
            this.migrationHelper = migrationHelper;
        }

        public void InstallNLogConfigFile(bool install)
        {
            var sourceFile =
                new FileInfo(
                    Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "NLog",
                        "NLogMaster.config"));
            

            if (!Directory.Exists(migrationHelper.ProgramData))
            {
                Directory.CreateDirectory(migrationHelper.ProgramData);
            }

            var destFilePath = Path.Combine(migrationHelper.ProgramData, "NLog.config");

            // The non-short-circuit | still evaluates File.Exists when install is true, but the
            // outcome is the same as with ||.
            if (!File.Exists(destFilePath) | install)
            {

                sourceFile.CopyTo(destFilePath,true);
            }
            
            
        }
    }
}
