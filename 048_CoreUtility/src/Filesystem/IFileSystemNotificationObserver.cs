/*
 * Raises the same change, create, delete, rename and error events as IFileSystemNotification.
 * Here, however, the folder is set through SetFolder, and file filters are kept in an
 * ObservableCollection that can hold several patterns and report changes to the list. Unlike
 * IFileSystemNotification, it is not IDisposable.
 */
using System.Collections.ObjectModel;
using static Core.Utility.Filesystem.FileUtilityIO;

namespace Core.Utility.Filesystem
{
    public interface IFileSystemNotificationObserver
    {
        event FileSystemEventNotificationHandler OnChange;
        event FileSystemEventNotificationHandler OnCreate;
        event FileSystemEventNotificationHandler OnDelete;
        event ErrorEventHandler OnError;
        event FileSystemEventNotificationHandler OnRename;
        /// <summary>
        /// Filters is get-only, so callers add or remove entries instead of replacing the
        /// collection.
        /// </summary>
        ObservableCollection<string> Filters { get; }
        bool StartWatching { get; set; }
        bool IncludeSubDirectories { get; set; }
        FileSystemNotificationFilters NotifyFilter { get; set; }
        void SetFolder(string path);
    }
}
