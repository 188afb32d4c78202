/*
 * Reports creations, deletions and renames in a watched directory through the standard
 * FileSystemEventArgs and RenamedEventArgs. It also exposes that directory and the set of watched
 * extensions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SystemInterface.IO;

namespace Core.Utility.Filesystem
{
    public interface IFileSystemWatcherWrapper
    {
        event EventHandler<FileSystemEventArgs> FileCreated;
        event EventHandler<FileSystemEventArgs> FileDeleted;
        event EventHandler<RenamedEventArgs> FileRenamed;
        IDirectoryInfo WatchDirectory { get; }
        /// <summary>
        /// Being a HashSet, it holds each extension string at most once.
        /// </summary>
        HashSet<string> WatchedExtensions { get; }
    }
}
