/*
 * Watches one folder for several file-name filters by keeping one IFileSystemNotification per
 * entry in Filters. Each watcher is resolved from the Castle kernel and handed back to it when
 * dropped. Changes to Filters add or remove watchers at once, and SetFolder rebuilds the whole set
 * for a new path. StartWatching, IncludeSubDirectories and NotifyFilter are stored here, pushed to
 * every live watcher and copied onto each new one. Filters added while no folder is set produce no
 * watchers until SetFolder runs.
 */
namespace Core.Utility.Filesystem
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Collections.Generic;
    using Castle.MicroKernel;

    public class FileSystemNotificationObserver : IFileSystemNotificationObserver
    {
        /// <summary>
        /// Used both to resolve a watcher per filter and to release each watcher when it is
        /// unhooked.
        /// </summary>
        private readonly IKernel container;
        /// <summary>
        /// Holds one entry per successfully created watcher, so it can be shorter than Filters
        /// while no path is set.
        /// </summary>
        private readonly List<IFileSystemNotification> watchers = new List<IFileSystemNotification>();
        private bool startWatching;
        private bool includeSubDirectories = false;
        /// <summary>
        /// The default watches file names, directory names and last-write times, and is copied onto
        /// every watcher created later.
        /// </summary>
        private FileSystemNotificationFilters notifyFilter =
            FileSystemNotificationFilters.FileName | FileSystemNotificationFilters.DirectoryName
                                                    | FileSystemNotificationFilters.LastWrite;
        /// <summary>
        /// Stays null until SetFolder runs, and CreateWatcher builds nothing while it is null or
        /// empty.
        /// </summary>
        private string path;


        public FileSystemNotificationObserver(IKernel container)
        {
            this.container = container;
            this.Filters = new ObservableCollection<string>();
            // Hooking this event in the constructor means every later edit to Filters immediately
            // adds or removes watchers.
            this.Filters.CollectionChanged += Filters_CollectionChanged;
        }

        public event FileUtilityIO.FileSystemEventNotificationHandler OnRename;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnCreate;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnChange;

        public event FileUtilityIO.FileSystemEventNotificationHandler OnDelete;

        public event FileUtilityIO.ErrorEventHandler OnError;

        /// <summary>
        /// Stores the flag and applies it to existing watchers; watchers created later pick it up
        /// in CreateWatcher.
        /// </summary>
        public bool StartWatching
        {
            get
            {
                return this.startWatching;
            }
            set
            {
                this.startWatching = value;
                this.watchers.ForEach(x => x.StartWatching = value);
            }
        }

        /// <summary>
        /// Works the same way as StartWatching: the value is kept here and pushed to current and
        /// future watchers.
        /// </summary>
        public bool IncludeSubDirectories
        {
            get
            {
                return this.includeSubDirectories;
            }
            set
            {
                this.includeSubDirectories = value;
                this.watchers.ForEach(x => x.IncludeSubDirectories = value);
            }
        }

        public ObservableCollection<string> Filters { get; }

        public FileSystemNotificationFilters NotifyFilter
        {
            get
            {
                return this.notifyFilter;
            }
            set
            {
                this.notifyFilter = value;
                this.watchers.ForEach(x => x.NotifyFilter = value);
            }
        }

        /// <summary>
        /// Releases and forgets every current watcher, then builds one per filter for the new path.
        /// If the path is null or empty, the first CreateWatcher returns null and the loop stops,
        /// so SetFolder("") with filters "*.txt" and "*.log" leaves no watchers.
        /// </summary>
        public void SetFolder(string folderPath)
        {
            this.watchers.ForEach(this.UnhookWatcher);
            this.watchers.Clear();
            this.path = folderPath;

            foreach (var filter in this.Filters)
            {
                var watcher = this.CreateWatcher(filter);
                if (watcher == null)
                {
                    return;
                }

                this.HookWatcher(watcher);
                this.watchers.Add(watcher);
            }
        }

        private IFileSystemNotification CreateWatcher(string filter)
        {
            if (ValueGuard.IsNullOrEmpty(this.path))
            {
                return null;
            }

            // Each filter gets a fresh kernel instance configured from this observer.
            // StartWatching is applied last, after Path and Filter are already assigned.
            var watcher = this.container.Resolve<IFileSystemNotification>();
            watcher.Path = this.path;
            watcher.Filter = filter;
            watcher.IncludeSubDirectories = this.IncludeSubDirectories;
            watcher.NotifyFilter = this.NotifyFilter;
            watcher.StartWatching = this.StartWatching;

            return watcher;
        }

        private void HookWatcher(IFileSystemNotification watcher)
        {
            watcher.OnRename += this.Watcher_OnRename;
            watcher.OnCreate += this.Watcher_OnCreate;
            watcher.OnChange += this.Watcher_OnChange;
            watcher.OnDelete += this.Watcher_OnDelete;
            watcher.OnError += this.Watcher_OnError;
        }

        private void UnhookWatcher(IFileSystemNotification watcher)
        {
            watcher.OnRename -= this.Watcher_OnRename;
            watcher.OnCreate -= this.Watcher_OnCreate;
            watcher.OnChange -= this.Watcher_OnChange;
            watcher.OnDelete -= this.Watcher_OnDelete;
            watcher.OnError -= this.Watcher_OnError;
            // Hands the instance back to the kernel once its events are detached, so it is no
            // longer tracked here.
            this.container.ReleaseComponent(watcher);
        }

        /// <summary>
        /// Used for single filter additions. Unlike SetFolder, a null watcher here only skips that
        /// one filter.
        /// </summary>
        private void CreateWatchers(string filter)
        {
            var watcher = this.CreateWatcher(filter);
            if (watcher == null)
            {
                return;
            }

            this.HookWatcher(watcher);
            this.watchers.Add(watcher);
        }

        /// <summary>
        /// Find returns the first match only, so if "*.txt" was added twice, one removal drops just
        /// one of its two watchers.
        /// </summary>
        private void RemoveWatchers(string filter)
        {
            var watcher = this.watchers.Find(w => w.Filter == filter);
            if (watcher == null)
            {
                return;
            }

            this.UnhookWatcher(watcher);
            this.watchers.Remove(watcher);
        }

        /// <summary>
        /// Keeps the watchers in step with Filters: Add creates, Remove drops, and Replace does
        /// both in that order. Move falls through and changes nothing.
        /// </summary>
        private void Filters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (string filter in e.NewItems)
                    {
                        this.CreateWatchers(filter);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (string filter in e.OldItems)
                    {
                        this.RemoveWatchers(filter);
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (string filter in e.OldItems)
                    {
                        this.RemoveWatchers(filter);
                    }

                    foreach (string filter in e.NewItems)
                    {
                        this.CreateWatchers(filter);
                    }

                    break;
                // Reset, for example from Filters.Clear(), removes all watchers and creates none.
                // The path is kept, so later additions build watchers for it again.
                case NotifyCollectionChangedAction.Reset:
                    this.watchers.ForEach(this.UnhookWatcher);
                    this.watchers.Clear();
                    break;
            }
        }

        /// <summary>
        /// These forwarders keep the original sender, so subscribers see the inner watcher rather
        /// than this observer.
        /// </summary>
        private void Watcher_OnError(object sender, NotificationErrorEventArgs e)
        {
            this.OnError?.Invoke(sender, e);
        }

        private void Watcher_OnDelete(object sender, FileNotificationEventArgs e)
        {
            this.OnDelete?.Invoke(sender, e);
        }

        private void Watcher_OnCreate(object sender, FileNotificationEventArgs e)
        {
            this.OnCreate?.Invoke(sender, e);
        }

        private void Watcher_OnRename(object sender, FileNotificationEventArgs e)
        {
            this.OnRename?.Invoke(sender, e);
        }

        private void Watcher_OnChange(object sender, FileNotificationEventArgs e)
        {
            this.OnChange?.Invoke(sender, e);
        }
    }
}
