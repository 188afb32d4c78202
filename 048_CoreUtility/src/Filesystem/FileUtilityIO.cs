/*
 * Holds the delegate types shared by FileSystemNotification and its observer for change
 * notifications and watcher errors.
 */
namespace Core.Utility.Filesystem
{
    public class FileUtilityIO
    {
        public delegate void FileSystemEventNotificationHandler(object sender, FileNotificationEventArgs e);
        public delegate void ErrorEventHandler(object sender, NotificationErrorEventArgs e);
    }
}
