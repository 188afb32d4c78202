/*
 * Keeps an observable collection of layouts built from local layout files and keeps it in step
 * with the file watcher. InitialiseAsync loads the files that already exist and subscribes to add,
 * delete and rename events. The wall's service proxy turns each added file's XML into a layout,
 * and delete and rename events find the layout whose stored file path matches. The wall's closing
 * event unsubscribes from the watcher, and front-end code sees only the read-only wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Interface;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.WallController.Layouts.Interfaces;
using Client.WallController.Layouts.Models;
using Client.WallController.Layouts.Services;
using Core.Utility;
using Diagnostics.Logging;
using SystemInterface.IO;
using SystemWrapper.IO;
using Path = System.IO.Path;

namespace Client.WallController.Layouts.Repositories
{
    public class LocalLayoutRepository : ILocalLayoutRepository
    {
        private readonly ILocalLayoutFileWatcherService localLayoutFileWatcherService;
        /// <summary>
        /// Writable backing list; every change goes through it, and the read-only wrapper in
        /// LocalLayouts passes those changes on to observers.
        /// </summary>
        private readonly ObservableCollection<ILayout> localLayouts = new ObservableCollection<ILayout>();
        private IServiceProxy serviceProxy;

        public LocalLayoutRepository(ILocalLayoutFileWatcherService localLayoutFileWatcherService)
        {
            this.localLayoutFileWatcherService = localLayoutFileWatcherService;
            LocalLayouts = new ReadOnlyObservableCollection<ILayout>(localLayouts);
        }

        public ReadOnlyObservableCollection<ILayout> LocalLayouts { get; }

        public async Task InitialiseAsync(IWall wall)
        {
            localLayouts.Clear();

            localLayoutFileWatcherService.LocalLayoutAdded += OnLocalLayoutAdded;
            localLayoutFileWatcherService.LocalLayoutDeleted += OnLocalLayoutDeleted;
            localLayoutFileWatcherService.LocalLayoutRenamed += OnLocalLayoutRenamed;

            // AddLocalLayoutAsync converts XML through this proxy, so it has to be assigned before
            // the existing files are loaded below.
            serviceProxy = wall.Connection.ServiceInstance;

            wall.WallClosing += OnWallClosing;

            List<ILocalLayoutFile> existingLayouts = localLayoutFileWatcherService.GetExistingLocalLayoutFiles();
            // Files are converted one at a time, so the collection keeps the order the watcher
            // returned them in.
            foreach (ILocalLayoutFile layout in existingLayouts)
            {
                await AddLocalLayoutAsync(layout);
            }
        }

        /// <summary>
        /// Event handler, so it is async void; the layout appears in the collection only after the
        /// service call finishes.
        /// </summary>
        private async void OnLocalLayoutAdded(object sender, LocalLayoutAddedEventArgs e)
        {
            await AddLocalLayoutAsync(e.LocalLayoutFile);
        }

        private void OnLocalLayoutDeleted(object sender, FileSystemEventArgs e)
        {
            RemoveLocalLayout(new FileInfoWrap(e.FullPath));
        }

        private void OnLocalLayoutRenamed(object sender, RenamedEventArgs e)
        {
            RenameLocalLayout(new FileInfoWrap(e.OldFullPath), new FileInfoWrap(e.FullPath));
        }

        private void OnWallClosing(object sender, EventArgs e)
        {
            localLayoutFileWatcherService.LocalLayoutAdded -= OnLocalLayoutAdded;
            localLayoutFileWatcherService.LocalLayoutDeleted -= OnLocalLayoutDeleted;
            localLayoutFileWatcherService.LocalLayoutRenamed -= OnLocalLayoutRenamed;
        }

        private async Task AddLocalLayoutAsync(ILocalLayoutFile localLayoutFile)
        {
            // The layout's name comes from the file name with its extension dropped, e.g.
            // "Lobby.dplx" gives "Lobby".
            var layout = await serviceProxy.GetLayoutFromXml(localLayoutFile.LayoutXml,
                Path.GetFileNameWithoutExtension(localLayoutFile.File.Name));
            // A null result means the service could not use the XML; the file is logged and left
            // out of the collection.
            if (layout == null)
            {
                NativeDiagnostics.Log("Skipping unusable local layout file " + localLayoutFile.File.FullName);
                return;
            }

            // add the file so we can remove it
            layout.LocalLayoutFile = localLayoutFile.File;

            // Add to local collection, this will be available to the FrontEnd
            localLayouts.Add(layout);
        }

        private void RemoveLocalLayout(IFileInfo layoutFileInfo)
        {
            // Matching is by exact FullName string, so only a layout whose stored file has the
            // identical path is found, and the first match wins.
            ILayout existingLayout =
                localLayouts.FirstOrDefault(l => l.LocalLayoutFile.FullName == layoutFileInfo.FullName);
            if (existingLayout != null)
            {
                // update file collection
                // will automatically update the view
                localLayouts.Remove(existingLayout);
            }
        }

        private void RenameLocalLayout(IFileInfo oldLayoutFileInfo, IFileInfo newLayoutFileInfo)
        {
            ILayout existingLayout =
                localLayouts.FirstOrDefault(l => l.LocalLayoutFile.FullName == oldLayoutFileInfo.FullName);
            if (existingLayout != null)
            {
                // Only the stored file reference changes; the layout object and its position in
                // the collection stay the same.
                existingLayout.LocalLayoutFile = newLayoutFileInfo;
            }
        }

        public void DeleteLocalLayout(ILayout layout)
        {
            ValueGuard.ThrowIfNull(layout, nameof(layout));

            // Deleting the file does not touch the collection; the entry is dropped when the
            // watcher reports the deletion through OnLocalLayoutDeleted.
            if (layout.LocalLayoutFile.Exists)
            {
                try
                {
                    layout.LocalLayoutFile.Delete();
                    return;
                }
                catch (Exception exception) when (exception is DirectoryNotFoundException ||
                                                  exception is IOException ||
                                                  exception is UnauthorizedAccessException)
                {
                    NativeDiagnostics.Log($"DeleteLocalLayout failed with exception '{exception.Message}'");
                }
            }

            // Reached when the file is missing or the delete threw one of the caught exceptions,
            // so a failed delete logs both messages.
            NativeDiagnostics.Log($"DeleteLocalLayout file not found '{layout.LocalLayoutFile.FullName}'");
        }
    }
}
