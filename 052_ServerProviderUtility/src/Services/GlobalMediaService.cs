using System.IO.Abstractions;
using Server.Core.Interface.Services;

namespace Server.Provider.Utility.Services
{
    public class GlobalMediaService : IGlobalMediaService
    {
        private readonly IFileSystem fileSystem;

        private readonly IGlobalConfigService globalConfigService;

        public GlobalMediaService(IFileSystem fileSystem, IGlobalConfigService globalConfigService)
        {
            this.fileSystem = fileSystem;
            this.globalConfigService = globalConfigService;
        }

        /// <summary>
        /// Database Migration Service needs access to the directory directly.  It has no method of resolving references
        /// This Property is to facilitate a simple way to allow access for that service.  The repository provided as an
        /// interface is preferred, but also needs use this information.
        /// </summary>
        public string GlobalSourceLibraryDirectory => this.globalConfigService.GlobalMediaConfig.GlobalSourceLibraryPath;

        public void CreateGlobalSourceLibrarySubDirectoryIfNotPresent(string subdirectory)
        {
            string globalSourceLibraryDirectory = this.globalConfigService.GlobalMediaConfig.GlobalSourceLibraryPath;
            string subDirectoryToCheck = this.fileSystem.Path.Combine(globalSourceLibraryDirectory, subdirectory);

            if (!this.fileSystem.Directory.Exists(subDirectoryToCheck))
            {
                this.fileSystem.Directory.CreateDirectory(subDirectoryToCheck);
            }
        }
    }
}
