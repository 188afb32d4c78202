namespace Shared.Sources.Services
{
    using Core.Utility.Filesystem;
    using Core.Utility.Interfaces;
    using Shared.Sources.Interfaces;
    using Server.Domain.Models.Sources.Definitions;
    using SystemInterface.IO;
    using SystemWrapper.IO;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;

    /// <summary>
    /// A service that can be used to keep source information in sync with files that are stored on disk.
    /// </summary>
    internal sealed class SourceFileWatcherService : ISourceFileWatcherService
    {
        private readonly List<IFileSystemWatcherWrapper> fileSystemWatchers = new List<IFileSystemWatcherWrapper>();

        private readonly IFileSystemWatcherWrapperFactory fileSystemWatcherWrapperFactory;

        private readonly ISourceDefinitionRepository sourceDefinitionRepository;

        private readonly ISourceDefinitionService sourceDefinitionService;

        private Dispatcher eventDispatcher;

        private readonly IWallIdProvider wallIdProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceFileWatcherService" /> class.
        /// </summary>
        /// <param name="fileSystemWatcherWrapperFactory">
        /// File system watcher factory.
        /// </param>
        /// <param name="sourceDefinitionRepository">
        /// Source definition repository.
        /// </param>
        /// <param name="sourceDefinitionService">
        /// Source definition service.
        /// </param>
        /// <param name="wallIdProvider">
        /// Wall Id Provider
        /// </param>
        public SourceFileWatcherService(
            IFileSystemWatcherWrapperFactory fileSystemWatcherWrapperFactory,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceDefinitionService sourceDefinitionService,
            IWallIdProvider wallIdProvider)
        {
            this.fileSystemWatcherWrapperFactory = fileSystemWatcherWrapperFactory;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.wallIdProvider = wallIdProvider;
        }

        #region Public Methods and Operators

        ///<inheritdoc />
        public void Initialise()
        {
            var callbackInitialized = new ManualResetEvent(false);

            var changeDispatcherThread = new Thread(() =>
                {
                    this.eventDispatcher = Dispatcher.CurrentDispatcher;
                    callbackInitialized.Set();
                    Dispatcher.Run();
                })
            {
                IsBackground = true,
                Name = "Source File Watcher Dispatcher Thread"
            };
            changeDispatcherThread.Start();
            callbackInitialized.WaitOne();
        }

        /// <inheritdoc />
        public async Task RegisterWatcherAsync<T>(
            List<string> fileExtensions,
            IDirectoryInfo watchDirectory) where T : IFileBasedSourceDefinition, new()
        {
            if (fileExtensions.Count > 0)
            {
                fileExtensions = fileExtensions.ConvertAll(s => s.ToLower());
            }

            var fileSystemWatcher = this.fileSystemWatcherWrapperFactory.Create(
                watchDirectory,
                new HashSet<string>(fileExtensions),
                false);
            fileSystemWatcher.FileCreated += (s, e) => this.eventDispatcher.BeginInvoke(
                new Action(async () => await this.FileSystemWatcherOnFileCreated<T>(s, e)));
            fileSystemWatcher.FileRenamed += (s, e) => this.eventDispatcher.BeginInvoke(
                new Action(async () => await this.FileSystemWatcherOnFileRenamed(s, e)));
            fileSystemWatcher.FileDeleted += (s, e) => this.eventDispatcher.BeginInvoke(
                new Action(async () => await this.FileSystemWatcherOnFileDeleted(s, e)));

            this.fileSystemWatchers.Add(fileSystemWatcher);

            await this.ReconcileWatchDirectoryWithRepository<T>(fileExtensions, watchDirectory);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reconcile the source definitions in the database against the contents of the directory that is being watched
        /// to ensure that they are kept in sync. Reconciling the directory and source directories is required as file
        /// system watchers only watch for newly detected files (events) after the watching has begun. If any new files
        /// area detected, then an equivalent source definition is created. If any once existing files area removed then
        /// the associated source definition is removed as well.
        /// </summary>
        /// <param name="fileExtensions">The file extensions, used to filter the files being watched, that are in scope.</param>
        /// <param name="watchDirectory">The directory that is being watched for files.</param>
        /// <typeparam name="T">The source definition type.</typeparam>
        /// <returns>An awaitable task.</returns>
        private async Task ReconcileWatchDirectoryWithRepository<T>(
            List<string> fileExtensions,
            IDirectoryInfo watchDirectory) where T : IFileBasedSourceDefinition, new()
        {
            var existingFiles = watchDirectory.GetFiles().Where(f => fileExtensions.Contains(f.Extension.ToLower()))
                .ToList();
            foreach (var sourceDefinition in this.sourceDefinitionRepository.SourceDefinitions.OfType<T>()
                .Where(existingSource => existingSource.Filepath?.Directory.FullName == watchDirectory.FullName
                                         && existingFiles.All(
                                             existingFile => existingFile?.FullName
                                                             != existingSource.Filepath?.FullName)).ToList())
            {
                var childDefs = this.sourceDefinitionRepository.SourceDefinitions.OfType<IChildSourceDefinition>()
                    .Where(s => s.ParentSourceDefinition.Equals(sourceDefinition))
                    .ToList();
                foreach(var d in childDefs)
                {
                    await this.sourceDefinitionService.DeleteSourceDefinitionAsync(d);
                }
                await this.sourceDefinitionService.DeleteSourceDefinitionAsync(sourceDefinition);
            }

            var newFiles = existingFiles.Where(
                existingFile => this.sourceDefinitionRepository.SourceDefinitions.OfType<T>().All(
                    existingSource => existingSource.Filepath?.FullName != existingFile?.FullName));

            foreach (var file in newFiles)
            {
                var sourceDefinition = new T
                {
                    Filepath = file,
                    Name = file.Name,
                    SourceDefinitionId = Guid.NewGuid(),
                    WallId = this.wallIdProvider.WallId
                };

                await this.sourceDefinitionService.AddSourceDefinitionAsync(sourceDefinition);
            }
        }

        /// <summary>
        /// A new file was created creating an new source definition for the new file.
        /// </summary>
        /// <param name="sender">The event producer.</param>
        /// <param name="e">The arguments for the file system watcher event.</param>
        /// <typeparam name="T">The host source definition type.</typeparam>
        /// <returns>An awaitable task.</returns>
        private async Task FileSystemWatcherOnFileCreated<T>(object sender, FileSystemEventArgs e)
            where T : IFileBasedSourceDefinition, new()
        {
            var fileInfo = new FileInfoWrap(e.FullPath);
            var sourceDefinition = new T
            {
                Filepath = new FileInfoWrap(e.FullPath),
                Name = fileInfo.Name,
                SourceDefinitionId = Guid.NewGuid(),
                WallId = this.wallIdProvider.WallId,
            };
            await this.sourceDefinitionService.AddSourceDefinitionAsync(sourceDefinition);
        }

        /// <summary>
        /// A file was deleted deleting the associated source definition.
        /// </summary>
        /// <param name="sender">The event producer.</param>
        /// <param name="e">The arguments for the file system watcher event.</param>
        /// <returns>An awaitable task.</returns>
        private async Task FileSystemWatcherOnFileDeleted(object sender, FileSystemEventArgs e)
        {
            var existingSourceDefinition = this.sourceDefinitionRepository.GetSourceDefinitionByFilepath(e.FullPath);
            if (existingSourceDefinition == null)
            {
                return;
            }

            var childDefs = this.sourceDefinitionRepository.SourceDefinitions.OfType<IChildSourceDefinition>()
                .Where(s => s.ParentSourceDefinition.Equals(existingSourceDefinition)).ToList();
            foreach (var d in childDefs)
            {
                await this.sourceDefinitionService.DeleteSourceDefinitionAsync(d);
            }
            await this.sourceDefinitionService.DeleteSourceDefinitionAsync(existingSourceDefinition);
        }

        /// <summary>
        /// A file was renamed updating the file path on the source definition. If the name on the source definition is
        /// the same as the file name prior to the rename then they are changed back to the same name.
        /// </summary>
        /// <param name="sender">The event producer.</param>
        /// <param name="e">The arguments for the file system watcher event.</param>
        /// <returns>An awaitable task.</returns>
        private async Task FileSystemWatcherOnFileRenamed(object sender, RenamedEventArgs e)
        {
            var sourceDefinition = this.sourceDefinitionRepository.GetSourceDefinitionByFilepath(e.OldFullPath);
            if (sourceDefinition == null)
            {
                return;
            }

            sourceDefinition.Filepath = new FileInfoWrap(e.FullPath);

            if (sourceDefinition.Name == e.OldName)
            {
                sourceDefinition.Name = e.Name;
            }

            await this.sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);
        }

        #endregion
    }
}
