/*
 * Adapts a System.IO.FileSystemWatcher to IFileSystemNotification. Its settings are exposed as
 * pass-through properties, and each raw watcher event is raised again as OnCreate, OnChange,
 * OnDelete, OnRename or OnError with this object as sender. Both constructors attach the same five
 * handlers; the parameterless one leaves Path and Filter to be set before StartWatching is turned
 * on. Dispose detaches those handlers and disposes the watcher once, guarded by disposedValue, and
 * the finalizer goes through the same Dispose path.
 */
namespace Core.Utility.Filesystem
{
    using System;
    using IO = System.IO;

    public class FileSystemNotification : IFileSystemNotification, IDisposable
    {
        private readonly IO.FileSystemWatcher watcher;
        /// <summary>
        /// Makes Dispose idempotent, so a second call skips unhooking and disposing.
        /// </summary>
        private bool disposedValue = false;

        public FileSystemNotification()
        {
            // The watcher starts with no path, so Path must be assigned before StartWatching is
            // set to true.
            this.watcher = new IO.FileSystemWatcher();
            this.watcher.Created += this.Watcher_Created;
            this.watcher.Changed += this.Watcher_Changed;
            this.watcher.Deleted += this.Watcher_Deleted;
            this.watcher.Renamed += this.Watcher_Renamed;
            this.watcher.Error += this.Watcher_Error;
        }

        /// <summary>
        /// ext defaults to "*.*". A null or empty folder throws ArgumentNullException before any
        /// watcher is created.
        /// </summary>
        public FileSystemNotification(string folder, string ext = "*.*")
        {
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            this.watcher = new IO.FileSystemWatcher(folder, ext);
            this.watcher.Created += this.Watcher_Created;
            this.watcher.Changed += this.Watcher_Changed;
            this.watcher.Deleted += this.Watcher_Deleted;
            this.watcher.Renamed += this.Watcher_Renamed;
            this.watcher.Error += this.Watcher_Error;
        }

        ~FileSystemNotification()
        {
            this.Dispose(false);
        }

        public event FileUtilityIO.FileSystemEventNotificationHandler OnRename;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnCreate;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnChange;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnDelete;

        public event FileUtilityIO.ErrorEventHandler OnError;

        /// <summary>
        /// Maps to EnableRaisingEvents, so no events are delivered until this is set to true.
        /// </summary>
        public bool StartWatching
        {
            get
            {
                return this.watcher.EnableRaisingEvents;
            }
            set
            {
                this.watcher.EnableRaisingEvents = value;
            }
        }

        public bool IncludeSubDirectories
        {
            get
            {
                return this.watcher.IncludeSubdirectories;
            }
            set
            {
                this.watcher.IncludeSubdirectories = value;
            }
        }

        /// <summary>
        /// Assigned straight to the watcher, so the usual FileSystemWatcher checks on the path
        /// apply when it is set.
        /// </summary>
        public string Path
        {
            get
            {
                return this.watcher.Path;
            }
            set
            {
                this.watcher.Path = value;
            }
        }

        public string Filter
        {
            get
            {
                return this.watcher.Filter;
            }
            set
            {
                this.watcher.Filter = value;
            }
        }

        /// <summary>
        /// Converts between FileSystemNotificationFilters and System.IO.NotifyFilters by name. For
        /// flags, ToString gives text such as "FileName, LastWrite", which Enum.Parse reads back.
        /// Every name used must exist in both enums, or Enum.Parse throws ArgumentException.
        /// </summary>
        public FileSystemNotificationFilters NotifyFilter
        {
            get
            {
                return (FileSystemNotificationFilters)Enum.Parse(
                    typeof(FileSystemNotificationFilters), this.watcher.NotifyFilter.ToString());
            }
            set
            {
                this.watcher.NotifyFilter = (IO.NotifyFilters)Enum.Parse(
                    typeof(IO.NotifyFilters), value.ToString());
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Runs the shared cleanup directly; the finalizer calls the same Dispose overload with
        /// false.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Unhooks before disposing, so none of this object's handlers runs after the watcher is
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.watcher.Created -= this.Watcher_Created;
                this.watcher.Changed -= this.Watcher_Changed;
                this.watcher.Deleted -= this.Watcher_Deleted;
                this.watcher.Renamed -= this.Watcher_Renamed;
                this.watcher.Error -= this.Watcher_Error;

                this.watcher.Dispose();

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Breaks into an attached debugger first, then forwards the watcher's exception wrapped in
        /// NotificationErrorEventArgs.
        /// </summary>
        private void Watcher_Error(object sender, IO.ErrorEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }

            this.OnError?.Invoke(this, new NotificationErrorEventArgs(e.GetException()));
        }

        /// <summary>
        /// Only the rename path supplies OldFullPath; the other handlers leave it at the empty
        /// default.
        /// </summary>
        private void Watcher_Renamed(object sender, IO.RenamedEventArgs e)
        {
            this.OnRename?.Invoke(
                this
                , new FileNotificationEventArgs(FileSystemChangeType.Renamed, e.FullPath, e.Name, e.OldFullPath));
        }

        private void Watcher_Deleted(object sender, IO.FileSystemEventArgs e)
        {
            // e.FullPath goes into the args' directory parameter, so subscribers receive the
            // file's full path as FullPath.
            this.OnDelete?.Invoke(this, new FileNotificationEventArgs(FileSystemChangeType.Deleted, e.FullPath, e.Name));
        }

        private void Watcher_Changed(object sender, IO.FileSystemEventArgs e)
        {
            this.OnChange?.Invoke(
                this
                , new FileNotificationEventArgs(FileSystemChangeType.Changed, e.FullPath, e.Name));
        }

        private void Watcher_Created(object sender, IO.FileSystemEventArgs e)
        {
            this.OnCreate?.Invoke(
                this
                , new FileNotificationEventArgs(FileSystemChangeType.Created, e.FullPath, e.Name));
        }

        #endregion
    }
}
