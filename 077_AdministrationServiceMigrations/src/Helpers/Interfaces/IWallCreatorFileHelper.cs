/*
 * File-system contract: look up a directory, copy a directory with flags for subfolders and files,
 * and copy a single file with a success result.
 */
using System.IO;

namespace Administration.Service.Migrations.Helpers.Interfaces
{
    public interface IWallCreatorFileHelper
    {
        DirectoryInfo GetDirectoryInfo(string path);

        bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool copyFiles);

        bool TryCopyFile(string target, string destination, bool overwrite = false);
    }
}
