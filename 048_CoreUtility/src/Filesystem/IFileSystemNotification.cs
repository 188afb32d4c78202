/*
 * Watches one path for file-system changes and raises change, create, delete, rename and error
 * events. It is IDisposable, so its owner disposes it when watching ends. Path, Filter,
 * IncludeSubDirectories and NotifyFilter decide what is watched, and StartWatching is a settable
 * flag.
 */
using System;
using static Core.Utility.Filesystem.FileUtilityIO;

namespace Core.Utility.Filesystem
{
    public interface IFileSystemNotification : IDisposable
    {
        event FileSystemEventNotificationHandler OnChange;
        event FileSystemEventNotificationHandler OnCreate;
        event FileSystemEventNotificationHandler OnDelete;
        event ErrorEventHandler OnError;
        event FileSystemEventNotificationHandler OnRename;
        string Path { get; set; }
        bool StartWatching { get; set; }
        bool IncludeSubDirectories { get; set; }
        string Filter { get; set; }
        /// <summary>
        /// NotifyFilter takes a bitwise combination of FileSystemNotificationFilters members.
        /// </summary>
        FileSystemNotificationFilters NotifyFilter { get; set; }
    }
}
