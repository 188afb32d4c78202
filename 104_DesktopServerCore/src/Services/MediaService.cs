using System.IO;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// The global source library: the media folder that all walls share, made at start-up when missing
    /// </summary>
    internal sealed class MediaService : IMediaService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IComponentPathHelper componentPathHelper;

        public MediaService(IComponentPathHelper componentPathHelper)
        {
            this.componentPathHelper = componentPathHelper;
        }

        public DirectoryInfo GlobalSourceLibraryPath { get; private set; }

        public Task InitialiseAsync()
        {
            var globalMediaDirectory = componentPathHelper.GlobalMediaDirectory;
            if (!globalMediaDirectory.Exists)
            {
                Logger.Info($"Creating global source library {globalMediaDirectory.FullName}");
                globalMediaDirectory.Create();
            }

            GlobalSourceLibraryPath = new DirectoryInfo(globalMediaDirectory.FullName);
            return Task.CompletedTask;
        }
    }
}
