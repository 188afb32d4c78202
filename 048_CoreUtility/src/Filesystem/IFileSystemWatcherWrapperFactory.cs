/*
 * Builds an IFileSystemWatcherWrapper for a directory and a set of extensions;
 * includeSubDirectories defaults to false.
 */
using System.Collections.Generic;
using SystemInterface.IO;

namespace Core.Utility.Filesystem
{
    public interface IFileSystemWatcherWrapperFactory
    {
        IFileSystemWatcherWrapper Create(IDirectoryInfo watchDirectory, HashSet<string> watchedExtensions, bool includeSubDirectories = false);
    }
}
