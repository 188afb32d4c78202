/*
 * Immutable details of one file-system change handed to notification subscribers. directory and
 * name are checked with ValueGuard before assignment, and oldFullPath defaults to an empty string
 * when no rename is involved.
 */
namespace Core.Utility.Filesystem
{
    using System;

    public class FileNotificationEventArgs : EventArgs
    {
        public FileNotificationEventArgs(
            FileSystemChangeType changeType, string directory, string name, string oldFullPath = "")
        {
            ValueGuard.ThrowIfNullOrEmpty(directory, nameof(directory));
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            this.ChangeType = changeType;
            // FullPath takes the directory argument unchanged. FileSystemNotification passes the
            // event's full file path here, not the folder.
            this.FullPath = directory;
            this.Name = name;
            this.OldFullPath = oldFullPath;
        }

        public FileSystemChangeType ChangeType { get; }

        public string FullPath { get; }

        public string Name { get; }

        public string OldFullPath { get; }
    }
}
