using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;
using SystemInterface.IO;

namespace Shared.Sources.Services
{
    /// <summary>
    /// Service responsible for registering a directory for monitoring
    /// on behalf of a specific source provider.
    /// </summary>
    public interface ISourceFileWatcherService
    {
        /// <summary>
        /// Initialisation
        /// </summary>
        void Initialise();

        /// <summary>
        /// Registers the provided directory so that it is monitored on behalf of the specified provider.
        /// Typically this is called by providers located directly inside shared.source.dll
        /// </summary>
        /// <param name="fileExtensions">
        /// File extensions (e.g. .jpg, .doc, .sqx, .qds) to monitor for changes
        /// </param>
        /// <param name="watchDirectory">
        /// Specific directory to monitor for changes
        /// </param>
        Task RegisterWatcherAsync<T>(
            List<string> fileExtensions,
            IDirectoryInfo watchDirectory)
            where T : IFileBasedSourceDefinition, new();
    }
}
