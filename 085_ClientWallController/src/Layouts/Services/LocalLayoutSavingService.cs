/*
 * Saves the wall's current layout to a local file through the wall's service, then reports the
 * saved path back to it. Existing layouts stored as legacy .dpl files are rewritten as .dplx
 * beside the old file. The old .dpl is then moved into a "migrated" subfolder under a unique name.
 * New layouts are named after the chosen file and archive any same-named legacy file in the given
 * folder.
 */
using System;
using System.IO;
using System.IO.Abstractions;
using System.Threading.Tasks;
using Client.WallController.Layouts.Interfaces;

namespace Client.WallController.Layouts.Services
{
    public class LocalLayoutSavingService : ILocalLayoutSavingService
    {
        private const string LayoutFileExt = ".dplx";
        private const string LegacyLayoutFileExt = ".dpl";
        private readonly IFileSystem fileSystem;
        private readonly ILocalLayoutWriter localLayoutWriter;

        public LocalLayoutSavingService(IFileSystem fileSystem, ILocalLayoutWriter localLayoutWriter)
        {
            this.fileSystem = fileSystem;
            this.localLayoutWriter = localLayoutWriter;
        }

        public async Task SaveExistingLocalLayoutAsync(IWall wall)
        {
            var localLayout = await wall.Connection.ServiceInstance.SaveCurrentLocalLayoutAsync();

            // A null result from the service means there is nothing to save, and the method
            // returns without writing.
            if(localLayout == null)
            {
                return;
            }

            // A name such as "Room.dplx" does not end with ".dpl", so only legacy paths take this
            // branch.
            if (localLayout.Filepath.EndsWith(LegacyLayoutFileExt))
            {
                // Since we are saving the current layout, and we have the legacy layout file, we just
                // replace it with a .dplx extension, since we want to ditch that layout file extension forever
                // but keep the data we have in that legacy layout file.

                string directory = Path.GetDirectoryName(localLayout.Filepath);
                string layoutName = Path.GetFileNameWithoutExtension(localLayout.Filepath);

                // For example C:\L\Room.dpl becomes C:\L\Room.dplx, and both the written file and
                // the path reported to the service use the new name.
                localLayout.Filepath = Path.Combine(directory, layoutName + LayoutFileExt);

                ArchiveLegacyLayout(directory, layoutName);
            }

            localLayoutWriter.UpdateExistingLocalLayout(localLayout);

            await LocalLayoutFileSaveComplete(wall, localLayout.Filepath, localLayout);
        }

        public async Task SaveNewLocalLayoutAsync(IWall wall, string directory, string filepath)
        {
            var layoutName = fileSystem.Path.GetFileNameWithoutExtension(filepath);

            var localLayout = await wall.Connection.ServiceInstance.SaveNewLocalLayoutAsync(layoutName);

            if (localLayout == null)
            {
                return;
            }

            localLayoutWriter.WriteToKnownDirectory(localLayout.Xml, filepath);

            // The directory argument is where the same-named .dpl file is looked for.
            ArchiveLegacyLayout(directory, layoutName);

            await LocalLayoutFileSaveComplete(wall, filepath, localLayout);
        }

        private async Task LocalLayoutFileSaveComplete(IWall wall, string saveLocation,
            ServiceReference.WebAPI.WallServer.LocalLayoutDto localLayout)
        {
            // A fresh DTO combines the actual save path and this wall's instance id with the name
            // and XML returned by the service.
            await wall.Connection.ServiceInstance.LocalLayoutFileSaveCompleteAsync(
                new ServiceReference.WebAPI.WallServer.LocalLayoutDto
                {
                    Filepath = saveLocation,
                    ClientWallInstanceId = wall.ClientWallInstanceId,
                    LayoutName = localLayout.LayoutName,
                    Xml = localLayout.Xml
                });
        }

        private void ArchiveLegacyLayout(string directory, string layoutName)
        {
            IDirectoryInfo dir = fileSystem.DirectoryInfo.FromDirectoryName(directory);
            string legacyLayout = Path.Combine(dir.FullName, layoutName + LegacyLayoutFileExt);

            // Only an existing file is moved; CreateSubdirectory below returns the "migrated"
            // folder when it already exists.
            if (fileSystem.File.Exists(legacyLayout))
            {
                // Ok we found a legacy layout referenced by a dplx this is fine, just move it to a backup folder
                var migratedLocation = dir.CreateSubdirectory("migrated");

                // The GUID makes each archived copy's name unique, e.g. Room_<guid>.dpl, so
                // repeated migrations never overwrite an earlier backup.
                string autoMove = Path.Combine(migratedLocation.FullName,
                    string.Format("{0}_{1}{2}", layoutName, Guid.NewGuid(), LegacyLayoutFileExt));
                System.IO.File.Move(legacyLayout, autoMove);
            }
        }
    }
}
