using Administration.Service.Migrations.Abstraction;
using NLog;
using System;
using System.IO.Abstractions;
using System.Linq;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public partial class DdctRenameBlueprintWall : IMigrationPart
    {
        private bool MoveServerMediaFolder()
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
