using Administration.Service.Migrations.Abstraction;
using NLog;
using System;
using System.IO.Abstractions;
using System.Linq;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public class DdctRenameBlueprintWall : IMigrationPart
    {
        private readonly IFileSystem fileSystem;
        private readonly IMigrationHelper migrationHelper;
        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        public DdctRenameBlueprintWall(IFileSystem fileSystem, IMigrationHelper migrationHelper)
        {
            this.fileSystem = fileSystem;
            this.migrationHelper = migrationHelper;
        }

        public string MigrationName => "DdctRenameBlueprintWall";
        public bool Required() => true;

        public bool Migrate()
        {

            try
            {
                var dataDir = fileSystem.DirectoryInfo.FromDirectoryName(migrationHelper.ProgramData);
                var serverDir = dataDir.GetDirectories().FirstOrDefault(x => x.Name == "Server");
                if (serverDir != null && serverDir.Exists)
                {
                    logger.Info("Moving Server media folder to Blueprint");

                    // 'Blueprint' might already exists as a child wall was renamed first.
                    // In this case we want to nuke this folder first to allow the server media folder to go in
                    var newServerDestination = fileSystem.Path.Combine(dataDir.FullName, migrationHelper.Blueprint);
                    var serverMedia = fileSystem.DirectoryInfo.FromDirectoryName(newServerDestination);
                    if (serverMedia != null && serverMedia.Exists)
                    {
                        serverMedia.Delete(true);
                    }

                    if (serverDir != null) serverDir.MoveTo(newServerDestination);
                }
            }
            catch (Exception)
            {
                logger.Info("Moving Server media folder to Blueprint has failed. Manual migration may be required.");
            }
            return true;
        }


    }
}
