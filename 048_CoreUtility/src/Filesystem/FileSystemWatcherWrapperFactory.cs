/*
 * Builds FileSystemWatcherWrapper instances behind IFileSystemWatcherWrapperFactory. Each call
 * starts a new watcher at once, because the wrapper begins watching in its constructor.
 */
namespace Core.Utility.Filesystem
{
    using System.Collections.Generic;
    using SystemInterface.IO;

    public class FileSystemWatcherWrapperFactory : IFileSystemWatcherWrapperFactory
    {
        public IFileSystemWatcherWrapper Create(
            IDirectoryInfo watchDirectory,
            HashSet<string> watchedExtensions,
            bool includeSubDirectories = false)
        {
            return new FileSystemWatcherWrapper(watchDirectory, watchedExtensions, includeSubDirectories);
        }
    }
}
