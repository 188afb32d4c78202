/*
 * Moves SourceTag.db from the wall install folder into a Media folder under ProgramData, creating
 * Media if needed. A missing install folder fails the part, while a missing database counts as
 * success because there is nothing to move.
 */
using Administration.Service.Migrations.Abstraction;
using System.IO;
using System.Linq;
using Core.Utility.Factories;
using NLog;

namespace Administration.Service.Migrations.Pre.Parts.TagsDatabase
{
    public partial class TagsDatabaseFileMove : IMigrationPart
    {
        private readonly IMigrationHelper migrationHelper;
        private readonly ISystemWrapperFactory systemWrapperFactory;

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        
        private bool MoveTagsDatabaseFile()
        {
            var wallDirectory = systemWrapperFactory.CreateDirectoryInfo(migrationHelper.WallInstallPath);

            // Returning false here is the only failure path; every other outcome of this method
            // returns true.
            if (!wallDirectory.Exists)
            {
                Logger.Error($"Aborting tags database migration as wall directory does not exist");
                return false;
            }

            var tagDbFile =  wallDirectory.GetFiles("SourceTag.db").FirstOrDefault();
            if (tagDbFile == null)
            {
                Logger.Info($"Skipping tags database migration as SourceTag.db does not exist in wall server directory");
                return true;
            }
            
            var mediaPath = Path.Combine(migrationHelper.ProgramData,"Media");
            var mediaDirectory = systemWrapperFactory.CreateDirectoryInfo(mediaPath);
            if (!mediaDirectory.Exists)
            {
                mediaDirectory.Create();
            }
            
            var tagDbPath = Path.Combine(mediaDirectory.FullName, "SourceTag.db");
            // The file keeps its name, so it ends up at ProgramData\Media\SourceTag.db; any
            // exception from the move propagates to the caller.
            tagDbFile.MoveTo(tagDbPath);
            return true;
        }
    }
}
