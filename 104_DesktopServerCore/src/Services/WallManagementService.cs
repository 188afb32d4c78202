using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Registry;
using DesktopServer.Core.Exceptions;
using DesktopServer.Core.Interface.Dto;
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
    /// Adds, changes, removes, starts and stops the desktop server's walls, and tells the clients of each wall added, changed
    /// or removed. The blueprint wall needs only the product licence, which the start checks; every other wall, and a second
    /// running wall, needs a licence that supports more than one wall. Walls of an earlier version are imported from the
    /// migration file that the administration service writes to the program data folder
    /// </summary>
    public class WallManagementService : IWallManagementService
    {
        private const string MigrationFileName = "migration.xml";
        private const string ImportedFileExtension = ".imported";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly ICallbackHubService callbackHubService;
        private readonly IComponentPathHelper componentPathHelper;
        private readonly IInternalCallbackHubService internalCallbackHubService;
        private readonly ILicensing licensing;
        private readonly IRegistryService registryService;
        private readonly IWallCreationService wallCreationService;
        private readonly Func<IWallProcess> wallProcessFunc;
        private readonly IWallProcessBuilder wallProcessBuilder;
        private readonly IWallRepository wallRepository;
        private readonly IXmlSerialization xmlSerialization;

        public WallManagementService(IBrandingBootstrapper brandingBootstrapper, ICallbackHubService callbackHubService, IComponentPathHelper componentPathHelper,
            IInternalCallbackHubService internalCallbackHubService, ILicensing licensing, IRegistryService registryService, IWallCreationService wallCreationService,
            Func<IWallProcess> wallProcessFunc, IWallProcessBuilder wallProcessBuilder, IWallRepository wallRepository, IXmlSerialization xmlSerialization)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.callbackHubService = callbackHubService;
            this.componentPathHelper = componentPathHelper;
            this.internalCallbackHubService = internalCallbackHubService;
            this.licensing = licensing;
            this.registryService = registryService;
            this.wallCreationService = wallCreationService;
            this.wallProcessFunc = wallProcessFunc;
            this.wallProcessBuilder = wallProcessBuilder;
            this.wallRepository = wallRepository;
            this.xmlSerialization = xmlSerialization;
        }

        public async Task<bool> MigrateWalls()
        {
            var migrationFile = Path.Combine(componentPathHelper.ProgramDataDirectory.FullName, MigrationFileName);
            if (!File.Exists(migrationFile))
            {
                return false;
            }

            var migration = xmlSerialization.Deserialize<MigrationDto>(File.ReadAllText(migrationFile));
            if (migration.Walls.Count > 0)
            {
                ThrowIfMultipleWallsNotLicensed();
            }

            foreach (var migratingWall in migration.Walls)
            {
                await AddAsync(wallCreationService.BuildMigratedWall(migratingWall));
            }

            File.Delete(migrationFile + ImportedFileExtension);
            File.Move(migrationFile, migrationFile + ImportedFileExtension);
            Logger.Info($"{migration.Walls.Count} walls migrated");
            return true;
        }

        public async Task<IWall> AddWallAsync(INewWall wall, bool isBlueprint = false)
        {
            if (!isBlueprint)
            {
                ThrowIfMultipleWallsNotLicensed();
            }

            var newWall = wallCreationService.CreateWall(wall);
            if (isBlueprint)
            {
                newWall.WallConfig.State = WallConfigState.BlueprintWall;
            }

            await AddAsync(newWall);
            return newWall;
        }

        public async Task AutoCreateDisplayGroupWalls(bool shouldStartWallAfterCreation)
        {
            var walls = wallCreationService.AutoCreateDisplayGroupWalls();
            if (walls.Count == 0)
            {
                return;
            }

            ThrowIfMultipleWallsNotLicensed();

            foreach (var wall in walls)
            {
                await AddAsync(wall);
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
            await callbackHubService.WallDeletedAsync(wall);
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

            await callbackHubService.WallUpdatedAsync(wall);
        }

        private async Task AddAsync(IWall wall)
        {
            await wallRepository.AddWallAsync(wall);
            await callbackHubService.WallAddedAsync(wall);
            Logger.Info($"Wall {wall.WallConfig.WallName} ({wall.Id}) added");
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
