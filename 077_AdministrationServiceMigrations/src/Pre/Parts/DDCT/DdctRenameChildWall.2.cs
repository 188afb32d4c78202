using Administration.Service.Migrations.Abstraction;
using Administration.Service.Migrations.Helpers.Interfaces;
using NLog;
using System;
using System.IO.Abstractions;
using System.Linq;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public class DdctRenameChildWall : IMigrationPart
    {
        private readonly IFileSystem fileSystem;
        private readonly IMigrationHelper migrationHelper;
        private readonly IWallXmlConfigHandler wallXmlConfigHandler;
        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        public DdctRenameChildWall(IFileSystem fileSystem, IMigrationHelper migrationHelper, IWallXmlConfigHandler wallXmlConfigHandler)
        {
            this.fileSystem = fileSystem;
            this.migrationHelper = migrationHelper;
            this.wallXmlConfigHandler = wallXmlConfigHandler;
        }

        public string MigrationName => "DdctRenameChildWall";
        public bool Required() => true;

        public bool Migrate()
        {
            var dataDir = fileSystem.DirectoryInfo.FromDirectoryName(migrationHelper.ProgramData);
            var allDirs = dataDir.GetDirectories().Where(x => x.Name != migrationHelper.Blueprint);

            foreach (var childWallDir in allDirs)
            {
                var serverConfig = childWallDir.GetFiles(migrationHelper.ServerConfigName).FirstOrDefault();
                if (serverConfig != null && serverConfig.Exists)
                {
                    var xml = wallXmlConfigHandler.LoadXmlConfig(serverConfig.FullName);
                    var oldWallName = wallXmlConfigHandler.GetWallName(xml);
                    var wallId = wallXmlConfigHandler.GetWallId(xml);

                    if (string.IsNullOrWhiteSpace(wallId))
                    {
                        var newId = Guid.NewGuid();
                        wallXmlConfigHandler.UpdateWallId(xml, newId);
                        wallXmlConfigHandler.SaveXmlConfig(xml, serverConfig.FullName);
                        wallId = newId.ToString();

                        logger.Info($"Allocated new wall id to child wall - {wallId}");
                    }

                    logger.Info($"Moving child wall to new folder - {oldWallName}_{wallId}");
                    childWallDir.MoveTo(fileSystem.Path.Combine(dataDir.FullName, $"{oldWallName}_{wallId}"));
                }
            }

            return true;
        }
    }
}
