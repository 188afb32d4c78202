using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Registry;
using DesktopServer.Core.Exceptions;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Services;
using Microsoft.Win32;
using NLog;
using Shared.Branding.Infrastructure;
using Shared.Data.Enums;
using Shared.Licensing.Interface;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Adds, changes, removes, starts and stops the desktop server's walls. One wall needs only the product licence, which
    /// the start checks; a second wall, or a second running wall, needs a licence that supports more than one wall
    /// </summary>
    public class WallManagementService : IWallManagementService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IInternalCallbackHubService internalCallbackHubService;
        private readonly ILicensing licensing;
        private readonly IRegistryService registryService;
        private readonly IWallCreationService wallCreationService;
        private readonly Func<IWallProcess> wallProcessFunc;
        private readonly IWallProcessBuilder wallProcessBuilder;
        private readonly IWallRepository wallRepository;

        public WallManagementService(IBrandingBootstrapper brandingBootstrapper, IInternalCallbackHubService internalCallbackHubService, ILicensing licensing,
            IRegistryService registryService, IWallCreationService wallCreationService, Func<IWallProcess> wallProcessFunc, IWallProcessBuilder wallProcessBuilder,
            IWallRepository wallRepository)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.internalCallbackHubService = internalCallbackHubService;
            this.licensing = licensing;
            this.registryService = registryService;
            this.wallCreationService = wallCreationService;
            this.wallProcessFunc = wallProcessFunc;
            this.wallProcessBuilder = wallProcessBuilder;
            this.wallRepository = wallRepository;
        }

        public Task<bool> MigrateWalls()
        {
            // This build keeps no list of walls from an earlier version to build migrated walls from
            Logger.Info("No walls to migrate");
            return Task.FromResult(false);
        }

        public async Task<IWall> AddWallAsync(INewWall wall, bool isBlueprint = false)
        {
            if (!isBlueprint && wallRepository.Walls.Any(w => w.Id != GuidGenerator.DefaultBlueprintWallId))
            {
                ThrowIfMultipleWallsNotLicensed();
            }

            var newWall = wallCreationService.CreateWall(wall);
            if (isBlueprint)
            {
                newWall.WallConfig.State = WallConfigState.BlueprintWall;
            }

            await wallRepository.AddWallAsync(newWall);
            Logger.Info($"Wall {newWall.WallConfig.WallName} ({newWall.Id}) added");
            return newWall;
        }

        public async Task AutoCreateDisplayGroupWalls(bool shouldStartWallAfterCreation)
        {
            var walls = wallCreationService.AutoCreateDisplayGroupWalls();
            if (walls.Count == 0)
            {
                return;
            }

            if (walls.Count > 1 || wallRepository.Walls.Any(w => w.Id != GuidGenerator.DefaultBlueprintWallId))
            {
                ThrowIfMultipleWallsNotLicensed();
            }

            foreach (var wall in walls)
            {
                await wallRepository.AddWallAsync(wall);
                if (shouldStartWallAfterCreation)
                {
                    StartWall(wall);
                }
            }
        }

        public void AutoStartWalls()
        {
            foreach (var wall in wallRepository.Walls.Where(w => w.WallConfig.AutoStart).ToList())
            {
                try
                {
                    StartWall(wall);
                }
                catch (WallLicenseOperationException e)
                {
                    Logger.Warn($"Wall {wall.WallConfig.WallName} not started: {e.Message}");
                }
            }
        }

        public async Task DeleteWallAsync(IWall wall)
        {
            await StopWallAsync(wall);
            await wallRepository.RemoveWallAsync(wall);
            Logger.Info($"Wall {wall.WallConfig.WallName} ({wall.Id}) deleted");
        }

        public async Task PurgeWallAsync(IWall wall)
        {
            await wallRepository.PurgeWallAsync(wall);
            Logger.Info($"Wall {wall.WallConfig.WallName} ({wall.Id}) purged");
        }

        public void StartWall(IWall wall)
        {
            if (wall.OperationalState != WallOperationalState.Stopped)
            {
                return;
            }

            if (wallRepository.Walls.Any(w => w != wall && w.OperationalState != WallOperationalState.Stopped))
            {
                ThrowIfMultipleWallsNotLicensed();
            }

            var wallProcess = wallProcessFunc();
            wall.SetWallServerProcess(wallProcess);
            wallProcess.StartWallProcess(wall, wallProcessBuilder.BuildStartInfo(wall));
        }

        public async Task StopWallAsync(IWall wall)
        {
            if (wall.WallProcess == null)
            {
                return;
            }

            await wall.InitiateShutdownAsync();
        }

        public async Task StopAllWallsAsync()
        {
            await Task.WhenAll(wallRepository.Walls.ToList().Select(StopWallAsync));
        }

        public void UpdateAllLegacyWallInformation()
        {
            var installKey = $"SOFTWARE\\{brandingBootstrapper.OEMStrings["OEM_NAME"]}\\{brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"]}";

            foreach (var wallConfig in wallRepository.Walls.Select(w => w.WallConfig))
            {
                using (var wallKey = registryService.OpenOrCreateSubKeyFromBaseKey(RegistryHive.LocalMachine, $"{installKey}\\{wallConfig.RegistryKeyName}", true))
                {
                    registryService.SetRegistryKeyValue(wallKey, "WallId", wallConfig.WallId.ToString(), RegistryValueKind.String);
                    registryService.SetRegistryKeyValue(wallKey, "WallName", wallConfig.WallName, RegistryValueKind.String);
                    registryService.SetRegistryKeyValue(wallKey, "WorkingDir", wallConfig.WallStorageDirectory.FullName, RegistryValueKind.String);
                    registryService.SetRegistryKeyValue(wallKey, "ServerPort", (int)wallConfig.WallPort, RegistryValueKind.DWord);
                    registryService.SetRegistryKeyValue(wallKey, "CliPort", (int)wallConfig.CLIPort, RegistryValueKind.DWord);
                    registryService.SetRegistryKeyValue(wallKey, "CollaborationPort", (int)wallConfig.CollaborationPort, RegistryValueKind.DWord);
                }
            }
        }

        public async Task UpdateWallAsync(IWall wall)
        {
            await wallRepository.UpdateWallAsync(wall);
            if (wall.SignalRConnectionId != null)
            {
                await internalCallbackHubService.ConfigReloadRequiredAsync(wall, false);
            }
        }

        private void ThrowIfMultipleWallsNotLicensed()
        {
            bool isMultiwallSupported;
            try
            {
                isMultiwallSupported = licensing.IsMultiwallSupported();
            }
            catch (LicensingException e)
            {
                throw new WallLicenseOperationException(e.Message);
            }

            if (!isMultiwallSupported)
            {
                throw new WallLicenseOperationException("The license does not allow more than one wall");
            }
        }
    }
}
