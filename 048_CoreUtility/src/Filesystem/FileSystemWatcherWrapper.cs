/*
 * Watches a directory for file creations, deletions and renames, and raises them only for files
 * whose lowercased extension is in WatchedExtensions. Watching starts in the constructor and
 * covers file-name changes only; Dispose stops and releases the underlying watcher. Renames are
 * translated by extension: a rename between two watched extensions stays a rename, one leaving the
 * watched set becomes a delete, and one entering it becomes a create. Errors are logged and are
 * not raised to subscribers.
 */
namespace Core.Utility.Filesystem
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Diagnostics.Logging;
    using SystemInterface.IO;

    public class FileSystemWatcherWrapper : IFileSystemWatcherWrapper, IDisposable
    {
        private readonly FileSystemWatcher fileSystemWatcher;

        public FileSystemWatcherWrapper(IDirectoryInfo watchDirectory, HashSet<string> watchedExtensions, bool includeSubDirectories = false)
        {
            this.WatchDirectory = watchDirectory;
            // The set is used as given. Paths are lowercased before lookup, so entries need a
            // leading dot and lowercase text, such as ".docx", unless the set's comparer ignores
            // case.
            this.WatchedExtensions = watchedExtensions;

            // The "*.*" filter passes every name; extension filtering happens in the handlers.
            // Only FileName changes are observed, so content edits raise nothing.
            this.fileSystemWatcher = new FileSystemWatcher(watchDirectory.FullName, "*.*")
            {
                EnableRaisingEvents = true,
                IncludeSubdirectories = includeSubDirectories,
                NotifyFilter = NotifyFilters.FileName,
            };
            this.fileSystemWatcher.Created += this.FileSystemWatcherOnCreated;
            this.fileSystemWatcher.Deleted += this.FileSystemWatcherOnDeleted;
            this.fileSystemWatcher.Renamed += this.FileSystemWatcherOnRenamed;
            this.fileSystemWatcher.Error += this.FileSystemWatcherOnError;
        }

        public IDirectoryInfo WatchDirectory { get; }

        public HashSet<string> WatchedExtensions { get; }

        public event EventHandler<FileSystemEventArgs> FileCreated;
        public event EventHandler<FileSystemEventArgs> FileDeleted;
        public event EventHandler<RenamedEventArgs> FileRenamed;

        public void Dispose()
        {
            // Disables raising first, so no new events start while the handlers are detached.
            this.fileSystemWatcher.EnableRaisingEvents = false;
            this.fileSystemWatcher.Created -= this.FileSystemWatcherOnCreated;
            this.fileSystemWatcher.Deleted -= this.FileSystemWatcherOnDeleted;
            this.fileSystemWatcher.Renamed -= this.FileSystemWatcherOnRenamed;
            this.fileSystemWatcher.Error -= this.FileSystemWatcherOnError;
            this.fileSystemWatcher.Dispose();
        }

        private void FileSystemWatcherOnCreated(object sender, FileSystemEventArgs e)
        {
            // The path is lowercased before taking the extension, so "Report.TXT" is looked up as
            // ".txt".
            if (this.WatchedExtensions.Contains(Path.GetExtension(e.FullPath.ToLower())))
            {
                this.FileCreated?.Invoke(this, e);
            }
        }

        private void FileSystemWatcherOnDeleted(object sender, FileSystemEventArgs e)
        {
            if (this.WatchedExtensions.Contains(Path.GetExtension(e.FullPath.ToLower())))
            {
                this.FileDeleted?.Invoke(this, e);
            }
        }

        private void FileSystemWatcherOnError(object sender, ErrorEventArgs e)
        {
            // Logs through NativeDiagnostics and breaks into an attached debugger. No event is
            // raised, so subscribers are not told the watcher failed.
            NativeDiagnostics.Exception(e.GetException(), "FileSystemWatcherOnError");

            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        private void FileSystemWatcherOnRenamed(object sender, RenamedEventArgs e)
        {
            var oldExtension = Path.GetExtension(e.OldFullPath.ToLower());
            var newExtension = Path.GetExtension(e.FullPath.ToLower());

            // Both extensions watched, as in "a.docx" renamed to "b.docx", passes the original
            // rename through unchanged.
            if (this.WatchedExtensions.Contains(oldExtension) && this.WatchedExtensions.Contains(newExtension))
            {
                this.FileRenamed?.Invoke(this, e);
            }
            else if (this.WatchedExtensions.Contains(oldExtension))
            {
                // A synthesised delete is built from the watch directory and the old name. For
                // example, "a.docx" renamed to "a.tmp" with only ".docx" watched raises
                // FileDeleted for "a.docx".
                FileDeleted?.Invoke(this, new FileSystemEventArgs(WatcherChangeTypes.Deleted, this.WatchDirectory.FullName, e.OldName));
            }
            else if (this.WatchedExtensions.Contains(newExtension))
            {
                // The mirror case: "a.tmp" renamed to "a.docx" raises FileCreated for the new
                // name. If neither extension is watched, nothing is raised.
                FileCreated?.Invoke(this, new FileSystemEventArgs(WatcherChangeTypes.Created, this.WatchDirectory.FullName, e.Name));
            }
        }
    }
}
