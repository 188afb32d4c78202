using System.Threading.Tasks;
using Core.Utility;
using DesktopServer.Core.Exceptions;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Reads the walls' configs at start-up, makes the blueprint wall when there is none, and imports the walls of an
    /// earlier version when the licence allows them
    /// </summary>
    public class WallConfigService : IWallConfigService
    {
        private const string BlueprintWallName = "Blueprint";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IWallManagementService wallManagementService;
        private readonly IWallRepository wallRepository;

        public WallConfigService(IWallManagementService wallManagementService, IWallRepository wallRepository)
        {
            this.wallManagementService = wallManagementService;
            this.wallRepository = wallRepository;
        }

        public async Task InitialiseAsync()
        {
            await wallRepository.InitialiseAsync();

            if (wallRepository.GetBlueprintWall() == null)
            {
                Logger.Info("No blueprint wall found, creating it");
                var blueprintWall = new NewWall(BlueprintWallName);
                blueprintWall.SetWallId(GuidGenerator.DefaultBlueprintWallId);
                await wallManagementService.AddWallAsync(blueprintWall, true);
            }

            try
            {
                await wallManagementService.MigrateWalls();
            }
            catch (WallLicenseOperationException e)
            {
                Logger.Warn($"Walls not migrated: {e.Message}");
            }
        }
    }
}
