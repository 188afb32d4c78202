using System; 
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq; 
using Administration.Service.Migrations.Helpers.Interfaces;
using Core.Utility; 

namespace Administration.Service.Migrations.Helpers
{
    public class WallCreatorFileHelper : IWallCreatorFileHelper
    {
        #region static Fields

        private static readonly string AppIcons = "AppIcons";
        private static readonly string LayoutFolder = "Layout Files";

        #endregion

        #region Fields 

        private const string PdfStore = "PdfAddress.store";
        private const string ImageStore = "ImageAddress.store";
        private const string WordStore = "MsWordAddress.store";
        private const string VideoStore = "VideoAddress.store";

        private readonly List<string> folderContentsNotToCopy;
        private readonly List<string> filesNotToCopy;

        private readonly IFileSystem localFileSystem;
        private readonly NLog.ILogger logger;

        #endregion

        public WallCreatorFileHelper(IFileSystem fileSystem, NLog.ILogger logger)
        {
            ValueGuard.ThrowIfNull(fileSystem, nameof(fileSystem));

            localFileSystem = fileSystem;
            this.logger = logger;

            folderContentsNotToCopy = new List<string>() {LayoutFolder, AppIcons};
            filesNotToCopy = new List<string>() {PdfStore, ImageStore, WordStore, VideoStore};
        }

        #region Public Methods

        public bool TryCopyFile(string target, string destination, bool overwrite = false)
        {
            try
            {
                localFileSystem.File.Copy(target, destination, overwrite);
            }
            catch (IOException error)
            {
                logger.Error(error);
                return false;
            }
            catch (UnauthorizedAccessException error)
            {
                logger.Error(error);
                return false;
            }

            return true;
        }

        // Copy the contents of the source directory to a destination directory with an optional recursive copy.
        public bool DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs, bool copyFiles)
        {
            ValueGuard.ThrowIfNullOrEmpty(sourceDirName, nameof(sourceDirName));
            ValueGuard.ThrowIfNullOrEmpty(destDirName, nameof(destDirName));

            var dir = localFileSystem.DirectoryInfo.FromDirectoryName(sourceDirName);

            if (CreateTopLevelFolder(dir, destDirName) == false)
            {
                return false;
            }

            if (copyFiles)
            {
                try
                {
                    CopyFiles(dir, destDirName);
                }
                catch (IOException)
                {
                    return false;
                }
            }

            if (!copySubDirs)
            {
                return true;
            }

            var dirs = dir.GetDirectories();

            foreach (DirectoryInfoBase subDir in dirs)
            {
                var newDestinationDir = localFileSystem.Path.Combine(destDirName, subDir.Name);

                DirectoryCopy(subDir.FullName, newDestinationDir, true, !folderContentsNotToCopy.Contains(subDir.Name));
            }

            return true;
        }

        public DirectoryInfo GetDirectoryInfo(string path)
        {
            return new DirectoryInfo(path);
        }

        #endregion

        #region Private Methods

        private bool CreateTopLevelFolder(IDirectoryInfo dir, string destination)
        {
            if (dir.Exists == false)
            {
                return false;
            }

            try
            {
                if (localFileSystem.Directory.Exists(destination) == false)
                {
                    if (ExcludeDirectory(destination))
                    {
                        return true;
                    }

                    localFileSystem.Directory.CreateDirectory(destination);
                    return true;
                }
            }
            catch (IOException)
            {
            }

            return false;
        }

        private bool ExcludeDirectory(string directory)
        {
            return directory.EndsWith("Translations") || directory.EndsWith("x86") || directory.EndsWith("x64") ||
                directory.EndsWith("EmbeddedResources");
        }

        private bool ShouldCopyFile(IFileInfo file)
        {
            return (file.Extension.EndsWith(".config") == false) && (file.Name != "AppAddress.store");
        }

        private void CopyFiles(IDirectoryInfo dir, string destination)
        {
            var files = dir.GetFiles().ToList().Where(ShouldCopyFile);

            foreach (FileInfoBase file in files)
            {
                if (filesNotToCopy.Contains(file.Name))
                {
                    continue;
                }

                var dest = localFileSystem.Path.Combine(destination, file.Name);
                file.CopyTo(dest, false);
            }
        }

        #endregion
    }
}
