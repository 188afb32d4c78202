using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Factories;
using DesktopServer.Domain.Models;
using Raven.Client.Documents;
using Shared.Data.Enums;
using Shared.Data.Interfaces;
using SystemWrapper.IO;
using Data = Shared.Data.Models;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// The desktop server's walls, kept as wall config documents in the document store; deleted walls stay in the
    /// store, and are found by id, until they are purged
    /// </summary>
    public class WallRepository : IWallRepository
    {
        private readonly IDocumentStoreHolder documentStoreHolder;
        private readonly IWallFactory wallFactory;
        private readonly object synchronisationObject = new object();
        private readonly List<IWall> allWalls = new List<IWall>();
        private readonly ObservableCollection<IWall> walls = new ObservableCollection<IWall>();

        public WallRepository(IDocumentStoreHolder documentStoreHolder, IWallFactory wallFactory)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.wallFactory = wallFactory;
            Walls = new ReadOnlyObservableCollection<IWall>(walls);
        }

        public ReadOnlyObservableCollection<IWall> Walls { get; }

        public async Task InitialiseAsync()
        {
            List<Data.WallConfig> wallConfigs;
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                wallConfigs = await session.Query<Data.WallConfig>().ToListAsync();
            }

            foreach (var wallConfig in wallConfigs)
            {
                Add(wallFactory.GetWallForConfig(ToDomain(wallConfig)));
            }
        }

        public async Task AddWallAsync(IWall wall)
        {
            await SaveAsync(wall.WallConfig);
            Add(wall);
        }

        public async Task UpdateWallAsync(IWall wall)
        {
            wall.SetWallScreens(wall.WallConfig.DisplayGroup?.Screens ?? new List<Screen>());
            wall.WallConfig.LastUpdated = DateTime.Now;
            await SaveAsync(wall.WallConfig);
        }

        public IWall GetBlueprintWall()
        {
            return GetWallByWallId(GuidGenerator.DefaultBlueprintWallId);
        }

        public IWall GetWallByWallId(Guid wallId)
        {
            lock (synchronisationObject)
            {
                return allWalls.FirstOrDefault(w => w.Id == wallId);
            }
        }

        public Task<List<IWall>> GetDeletedWallsAsync()
        {
            lock (synchronisationObject)
            {
                return Task.FromResult(allWalls.Where(w => w.WallConfig.Deleted).ToList());
            }
        }

        public async Task RemoveWallAsync(IWall wall)
        {
            wall.WallConfig.Deleted = true;
            await UpdateWallAsync(wall);
            lock (synchronisationObject)
            {
                walls.Remove(wall);
            }
        }

        public async Task PurgeWallAsync(IWall wall)
        {
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                session.Delete(wall.WallConfig.Id);
                await session.SaveChangesAsync();
            }

            lock (synchronisationObject)
            {
                allWalls.Remove(wall);
                walls.Remove(wall);
            }
        }

        public IList<Guid> FindWallsContainingScreens(ICollection<Screen> supportedScreens)
        {
            return Walls.Where(w => w.Screens != null && w.Screens.Any(supportedScreens.Contains)).Select(w => w.Id).ToList();
        }

        private void Add(IWall wall)
        {
            wall.SetWallScreens(wall.WallConfig.DisplayGroup?.Screens ?? new List<Screen>());
            lock (synchronisationObject)
            {
                allWalls.Add(wall);
                if (!wall.WallConfig.Deleted)
                {
                    walls.Add(wall);
                }
            }
        }

        private async Task SaveAsync(WallConfig wallConfig)
        {
            var document = ToData(wallConfig);
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                await session.StoreAsync(document);
                await session.SaveChangesAsync();
            }

            wallConfig.Id = document.Id;
        }

        private static WallConfig ToDomain(Data.WallConfig data)
        {
            var wallConfig = new WallConfig
            {
                Id = data.Id,
                WallId = data.WallId,
                WallName = data.WallName,
                WallPort = data.WallPort,
                CLIPort = data.CLIPort,
                CollaborationPort = data.CollaborationPort,
                AutoStart = data.AutoStart,
                ShowInWebUi = data.ShowInWebUi,
                IsPartition = data.IsPartition,
                DisplayGroup = data.DisplayGroup == null ? null : new DisplayGroup
                {
                    Id = data.DisplayGroup.Id,
                    Name = data.DisplayGroup.Name,
                    RelativeDesktopLocation = data.DisplayGroup.RelativeDesktopLocation,
                    Screens = (data.DisplayGroup.Screens ?? new List<Data.Screen>()).Select(s => new Screen
                    {
                        BitsPerPixel = s.BitsPerPixel,
                        Order = s.Order,
                        RefreshRate = s.RefreshRate,
                        RelativeDesktopLocation = s.RelativeDesktopLocation,
                        RelativeGroupLocation = s.RelativeGroupLocation
                    }).ToList()
                },
                DisplayGroupRelativeBounds = data.DisplayGroupRelativeBounds,
                DesktopRelativeBounds = data.DesktopRelativeBounds,
                ScreenRectangles = data.ScreenRectangles?.ToList() ?? new List<System.Drawing.Rectangle>(),
                WallStorageDirectory = new DirectoryInfoWrap(data.WallStorageDirectory),
                WallIconName = data.WallIconName,
                WallColourName = data.WallColourName,
                Deleted = data.Deleted,
                LastUpdated = data.LastUpdated,
                State = data.WallId == GuidGenerator.DefaultBlueprintWallId ? WallConfigState.BlueprintWall : WallConfigState.Valid
            };

            wallConfig.DisplayControlSettings.DisplayControlSupported = data.DisplayControlSettings.DisplayControlSupported;
            wallConfig.DisplayControlSettings.PowerOnAtStartup = data.DisplayControlSettings.PowerOnAtStartup;
            wallConfig.DisplayControlSettings.PowerOffAtShutdown = data.DisplayControlSettings.PowerOffAtShutdown;
            wallConfig.LayoutSettings.OpenLayoutOnStartup = data.LayoutSettings.OpenLayoutOnStartup;
            wallConfig.LayoutSettings.LastLayoutId = data.LayoutSettings.LastLayoutId;
            wallConfig.LayoutSettings.SpecifiedLayoutId = data.LayoutSettings.SpecifiedLayoutId;

            // Older configs have no frame model: the wall config's own default stays
            if (data.FrameModel != null)
            {
                wallConfig.FrameModel = new WallFrameModel
                {
                    Thickness = data.FrameModel.Thickness,
                    FramesEnabled = data.FrameModel.FramesEnabled,
                    WallFrameColour = data.FrameModel.WallFrameColour
                };
            }

            return wallConfig;
        }

        private static Data.WallConfig ToData(WallConfig wallConfig)
        {
            return new Data.WallConfig
            {
                Id = wallConfig.Id,
                WallId = wallConfig.WallId,
                WallName = wallConfig.WallName,
                WallPort = wallConfig.WallPort,
                CLIPort = wallConfig.CLIPort,
                CollaborationPort = wallConfig.CollaborationPort,
                AutoStart = wallConfig.AutoStart,
                ShowInWebUi = wallConfig.ShowInWebUi,
                IsPartition = wallConfig.IsPartition,
                DisplayControlSettings = new Data.DisplayControlSettings
                {
                    DisplayControlSupported = wallConfig.DisplayControlSettings.DisplayControlSupported,
                    PowerOnAtStartup = wallConfig.DisplayControlSettings.PowerOnAtStartup,
                    PowerOffAtShutdown = wallConfig.DisplayControlSettings.PowerOffAtShutdown
                },
                DisplayGroup = wallConfig.DisplayGroup == null ? null : new Data.DisplayGroup
                {
                    Id = wallConfig.DisplayGroup.Id,
                    Name = wallConfig.DisplayGroup.Name,
                    RelativeDesktopLocation = wallConfig.DisplayGroup.RelativeDesktopLocation,
                    Screens = (wallConfig.DisplayGroup.Screens ?? new List<Screen>()).Select(s => new Data.Screen
                    {
                        BitsPerPixel = s.BitsPerPixel,
                        Order = s.Order,
                        RefreshRate = s.RefreshRate,
                        RelativeDesktopLocation = s.RelativeDesktopLocation,
                        RelativeGroupLocation = s.RelativeGroupLocation
                    }).ToList()
                },
                DisplayGroupRelativeBounds = wallConfig.DisplayGroupRelativeBounds,
                DesktopRelativeBounds = wallConfig.DesktopRelativeBounds,
                ScreenRectangles = wallConfig.ScreenRectangles,
                WallStorageDirectory = wallConfig.WallStorageDirectory?.FullName,
                LayoutSettings = new Data.LayoutSettings
                {
                    OpenLayoutOnStartup = wallConfig.LayoutSettings.OpenLayoutOnStartup,
                    LastLayoutId = wallConfig.LayoutSettings.LastLayoutId,
                    SpecifiedLayoutId = wallConfig.LayoutSettings.SpecifiedLayoutId
                },
                Deleted = wallConfig.Deleted,
                LastUpdated = wallConfig.LastUpdated,
                WallIconName = wallConfig.WallIconName,
                WallColourName = wallConfig.WallColourName,
                FrameModel = new Data.Sources.WallFrameDataModel
                {
                    Thickness = wallConfig.FrameModel.Thickness,
                    FramesEnabled = wallConfig.FrameModel.FramesEnabled,
                    WallFrameColour = wallConfig.FrameModel.WallFrameColour
                }
            };
        }
    }
}
