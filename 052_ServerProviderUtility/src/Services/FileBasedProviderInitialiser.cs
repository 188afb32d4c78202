/*
 * Prepares a file-based provider: it makes sure the provider's media directory exists under wall
 * storage, resolves that directory's full path, then registers a file watcher for the given source
 * definition type on it, using the configured file filters.
 */
using System.Threading.Tasks;
using Server.Provider.Utility.Helpers;
using Shared.Sources.Models;
using Shared.Sources.Services;
using SystemWrapper.IO;

namespace Server.Provider.Utility.Services
{
    public class FileBasedProviderInitialiser : IFileBasedProviderInitialiser
    {
        private readonly IProviderConfigHelper providerConfigHelper;

        private readonly ISourceFileWatcherService sourceFileWatcherService;
        
        public FileBasedProviderInitialiser(
            IProviderConfigHelper providerConfigHelper,
            ISourceFileWatcherService sourceFileWatcherService)
        {
            this.providerConfigHelper = providerConfigHelper;
            this.sourceFileWatcherService = sourceFileWatcherService;
        }

        public async Task InitialiseAsync<TSourceDefinition>(
            FileBasedProviderConfigBase fileBasedProviderConfigBase)
            where TSourceDefinition : Server.Domain.Models.Sources.Definitions.FileBasedSourceDefinitionBase, new()
        {
            // Creating the directory first means the watcher is registered against a directory
            // that exists.
            this.providerConfigHelper.EnsureLocalMediaDirectoryExists(fileBasedProviderConfigBase.MediaDirectoryName);
            string sourceDirectoryFullPath = this.providerConfigHelper.GetWallStorageRelativeFilePath(fileBasedProviderConfigBase.MediaDirectoryName);

            // The path is wrapped in DirectoryInfoWrap for the watcher service's abstraction; the
            // returned task completes when registration does.
            await this.sourceFileWatcherService.RegisterWatcherAsync<TSourceDefinition>(fileBasedProviderConfigBase.FileFilters, new DirectoryInfoWrap(sourceDirectoryFullPath));
        }
    }
}
