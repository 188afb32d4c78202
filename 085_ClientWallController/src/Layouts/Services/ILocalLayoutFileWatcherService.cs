/*
 * Declares the contract for watching local layout files. It has an Initialise method and three
 * events for added, deleted and renamed layouts, using FileSystemEventArgs and RenamedEventArgs.
 * It can also list existing layout files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Client.WallController.Layouts.Models;

namespace Client.WallController.Layouts.Services
{
    public interface ILocalLayoutFileWatcherService
    {
        event EventHandler<LocalLayoutAddedEventArgs> LocalLayoutAdded;
        event EventHandler<FileSystemEventArgs> LocalLayoutDeleted;
        event EventHandler<RenamedEventArgs> LocalLayoutRenamed;
        void Initialise();
        List<ILocalLayoutFile> GetExistingLocalLayoutFiles();
    }
}
