/*
 * Renames each child wall folder under ProgramData to "<wall name>_<wall id>", using the name and
 * ID read from its server config. A folder without a server config is left where it is, and the
 * Blueprint folder is never renamed.
 */
using Administration.Service.Migrations.Abstraction;
using Administration.Service.Migrations.Helpers.Interfaces;
using NLog;
using System;
using System.IO.Abstractions;
using System.Linq;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public partial class DdctRenameChildWall : IMigrationPart
    {
        private readonly IFileSystem fileSystem;
        private readonly IWallXmlConfigHandler wallXmlConfigHandler;

        private bool MoveChildWallFolders()
        {
            var dataDir = fileSystem.DirectoryInfo.FromDirectoryName(migrationHelp.ProgramData);
            var allDirs = dataDir.GetDirectories().Where(x => x.Name != migrationHelp.Blueprint);

            foreach (var childWallDir in allDirs)
            {
                var serverConfig = childWallDir.GetFiles(migrationHelp.ServerConfigName).FirstOrDefault();
                if (serverConfig != null && serverConfig.Exists)
                {
                    var xml = wallXmlConfigHandler.LoadXmlConfig(serverConfig.FullName);
                    var oldWallName = wallXmlConfigHandler.GetWallName(xml);
                    var wallId = wallXmlConfigHandler.GetWallId(xml);

                    // A blank ID is replaced by a new GUID and saved to the config before the
                    // folder moves, so the folder name matches the stored ID and the save still
                    // uses the config's old path.
                    if (string.IsNullOrWhiteSpace(wallId))
                    {
                        var newId = Guid.NewGuid();
                        wallXmlConfigHandler.UpdateWallId(xml, newId);
                        wallXmlConfigHandler.SaveXmlConfig(xml, serverConfig.FullName);
                        wallId = newId.ToString();

                        logger.Info($"Allocated new wall id to child wall - {wallId}");
                    }

                    logger.Info($"Moving child wall to new folder - {oldWallName}_{wallId}");
                    // For a wall named Lobby with ID 42 the folder becomes ProgramData\Lobby_42;
                    // exceptions from the move are not caught here.
                    childWallDir.MoveTo(fileSystem.Path.Combine(dataDir.FullName, $"{oldWallName}_{wallId}"));
                }
            }

            return true;
        }
    }
}
