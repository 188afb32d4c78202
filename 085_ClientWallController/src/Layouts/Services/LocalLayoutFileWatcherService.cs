/*
 * Watches the layout folder and the top level of My Documents for .dplx and .dpl files and turns
 * file system notifications into layout events. Initialise creates the watchers and must run
 * before GetExistingLocalLayoutFiles, which reads the folders' existing files. Creations are
 * announced only once the file can be opened exclusively and yields non-blank XML. Deletions and
 * renames are passed on unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Client.WallController.Layouts.Interfaces;
using Client.WallController.Layouts.Models;
using Core.Utility.Filesystem;
using Core.Utility.Interfaces;
using SystemInterface.IO;
using SystemWrapper.IO;

namespace Client.WallController.Layouts.Services
{
    public class LocalLayoutFileWatcherService : ILocalLayoutFileWatcherService
    {
        /// <summary>
        /// With the 50 ms sleep below, 20 attempts block the calling thread for up to about one
        /// second per file.
        /// </summary>
        private const int PermissionWaitAttempts = 20;
        private static readonly string DefaultLayoutFileExtension = ".dplx";
        private static readonly string LegacyLayoutFileExtension = ".dpl";
        private readonly IEnvironmentWrapper environmentWrapper;
        private readonly IFileSystemWatcherWrapperFactory fileSystemWatcherWrapperFactory;
        private readonly ILayoutFileLocationProvider layoutFileLocationProvider;
        private readonly ILocalLayoutReader localLayoutReader;
        private IDirectoryInfo layoutsDirectory;
        private IFileSystemWatcherWrapper layoutsDirectoryFileSystemWatcher;
        private IDirectoryInfo myDocumentsDirectory;
        private IFileSystemWatcherWrapper myDocumentsFileSystemWatcher;

        public LocalLayoutFileWatcherService(IEnvironmentWrapper environmentWrapper,
            IFileSystemWatcherWrapperFactory fileSystemWatcherWrapperFactory,
            ILayoutFileLocationProvider layoutFileLocationProvider,
            ILocalLayoutReader localLayoutReader)
        {
            this.environmentWrapper = environmentWrapper;
            this.fileSystemWatcherWrapperFactory = fileSystemWatcherWrapperFactory;
            this.layoutFileLocationProvider = layoutFileLocationProvider;
            this.localLayoutReader = localLayoutReader;
        }

        public event EventHandler<LocalLayoutAddedEventArgs> LocalLayoutAdded;
        public event EventHandler<FileSystemEventArgs> LocalLayoutDeleted;
        public event EventHandler<RenamedEventArgs> LocalLayoutRenamed;

        public void Initialise()
        {
            myDocumentsDirectory = new DirectoryInfoWrap(environmentWrapper.GetFolderPath(Environment.SpecialFolder.Personal));

            // May be null when the folder could not be created; then only My Documents is watched
            // and scanned.
            layoutsDirectory = layoutFileLocationProvider.GetMyDocumentsDefaultLayoutFolderLocation();

            if (layoutsDirectory != null)
            {
                // Subfolders of the layout folder are watched as well, while the My Documents
                // watcher below covers only its top level.
                layoutsDirectoryFileSystemWatcher =
                    fileSystemWatcherWrapperFactory.Create(layoutsDirectory,
                        new HashSet<string> {
                            DefaultLayoutFileExtension,
                            LegacyLayoutFileExtension
                        },
                        includeSubDirectories: true);

                layoutsDirectoryFileSystemWatcher.FileCreated += OnFileCreated;
                layoutsDirectoryFileSystemWatcher.FileDeleted += OnFileDeleted;
                layoutsDirectoryFileSystemWatcher.FileRenamed += OnFileRenamed;
            }

            myDocumentsFileSystemWatcher =
                fileSystemWatcherWrapperFactory.Create(myDocumentsDirectory, new HashSet<string> {DefaultLayoutFileExtension, LegacyLayoutFileExtension}, includeSubDirectories: false);

            myDocumentsFileSystemWatcher.FileCreated += OnFileCreated;
            myDocumentsFileSystemWatcher.FileDeleted += OnFileDeleted;
            myDocumentsFileSystemWatcher.FileRenamed += OnFileRenamed;
        }

        public List<ILocalLayoutFile> GetExistingLocalLayoutFiles()
        {
            var localLayouts = new List<ILocalLayoutFile>();

            if (layoutsDirectory != null)
            {
                // Each folder is scanned for .dplx before .dpl, so current-format files come ahead
                // of legacy ones from the same folder.
                GetLocalLayoutsFromFolder(layoutsDirectory, DefaultLayoutFileExtension, localLayouts);
                GetLocalLayoutsFromFolder(layoutsDirectory, LegacyLayoutFileExtension, localLayouts);
            }

            GetLocalLayoutsFromFolder(myDocumentsDirectory, DefaultLayoutFileExtension, localLayouts);
            GetLocalLayoutsFromFolder(myDocumentsDirectory, LegacyLayoutFileExtension, localLayouts);

            return localLayouts;
        }

        private void OnFileRenamed(object sender, RenamedEventArgs e)
        {
            // Forwarded as is; no file is read, so it fires even for paths this service never
            // announced.
            LocalLayoutRenamed?.Invoke(this, e);
        }

        private void OnFileDeleted(object sender, FileSystemEventArgs e)
        {
            LocalLayoutDeleted?.Invoke(this, e);
        }

        private void OnFileCreated(object sender, FileSystemEventArgs e)
        {
            // Null when the file vanished, stayed locked or had blank content; then no event is
            // raised.
            ILocalLayoutFile localLayoutToAdd = GetLocalFileContentForLayoutFile(e.FullPath);

            if (localLayoutToAdd != null)
            {
                LocalLayoutAdded?.Invoke(this, new LocalLayoutAddedEventArgs(localLayoutToAdd));
            }
        }

        private ILocalLayoutFile GetLocalFileContentForLayoutFile(string layoutFilePath)
        {
            var localFile = new FileInfoWrap(layoutFilePath);

            // A file deleted between the notification and this check is ignored.
            if (!localFile.Exists)
            {
                return null;
            }

            for (int i = 0; i < PermissionWaitAttempts; i++)
            {
                // An exclusive open fails while any other handle is open, such as the writer still
                // filling the file, so the loop waits 50 ms and tries again.
                if (IsFileAvailable(localFile))
                {
                    return GetLocalLayoutFile(localFile);
                }

                System.Threading.Thread.Sleep(50);
            }

            // After 20 failed attempts the file is given up silently.
            return null;
        }

        private LocalLayoutFile GetLocalLayoutFile(FileInfoWrap layoutFile)
        {
            string contentXml = localLayoutReader.ReadXmlFromPath(layoutFile.FullName);

            // Blank content yields null, so an empty new file is never announced or loaded.
            if (string.IsNullOrWhiteSpace(contentXml))
            {
                return null;
            }

            return new LocalLayoutFile {File = layoutFile, LayoutXml = contentXml};
        }

        private bool IsFileAvailable(FileInfoWrap layoutFile)
        {
            try
            {
                // FileShare.None makes the open fail while another handle exists; the stream
                // closes at once because only success matters, and only IO or access errors count
                // as unavailable while others propagate.
                using (layoutFile.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // File is unavailable
                return false;
            }
        }

        private void GetLocalLayoutsFromFolder(IDirectoryInfo directory, string fileExtension,
            List<ILocalLayoutFile> localLayouts)
        {
            // The extension comparison is exact and case-sensitive, so for instance "Plan.DPLX" is
            // not picked up here.
            var layoutFiles = directory.GetFiles().Where(f => f.Extension == fileExtension);
            foreach (IFileInfo file in layoutFiles)
            {
                ILocalLayoutFile localLayoutFile = GetLocalFileContentForLayoutFile(file.FullName);
                if (localLayoutFile != null)
                {
                    localLayouts.Add(localLayoutFile);
                }
            }
        }
    }
}
