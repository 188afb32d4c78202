using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Core.Utility.Interfaces;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Dto;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Models;
using DesktopServer.Domain.Factories;
using DesktopServer.Domain.Models;
using NativeAPIs.SolletroDesktopEasy;
using SystemWrapper.IO;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Builds new walls: their ids, free ports, storage folders in the program data folder, the display group of the driver
    /// that they are made for and its screens, and the walls of the display groups that no wall shows yet
    /// </summary>
    public class WallCreationService : IWallCreationService
    {
        private readonly IComponentPathHelper componentPathHelper;
        private readonly IGuidGenerator guidGenerator;
        private readonly IPortAllocationService portAllocationService;
        private readonly ISolletroDesktop solletroDesktop;
        private readonly IWallFactory wallFactory;
        private readonly IWallRepository wallRepository;

        public WallCreationService(IComponentPathHelper componentPathHelper, IGuidGenerator guidGenerator, IPortAllocationService portAllocationService,
            ISolletroDesktop solletroDesktop, IWallFactory wallFactory, IWallRepository wallRepository)
        {
            this.componentPathHelper = componentPathHelper;
            this.guidGenerator = guidGenerator;
            this.portAllocationService = portAllocationService;
            this.solletroDesktop = solletroDesktop;
            this.wallFactory = wallFactory;
            this.wallRepository = wallRepository;
        }

        public List<IWall> AutoCreateDisplayGroupWalls()
        {
            var usedDisplayGroups = wallRepository.Walls.Where(w => w.WallConfig.DisplayGroup != null).Select(w => w.WallConfig.DisplayGroup.Id).ToList();

            return solletroDesktop.DisplayGroups.Where(g => !usedDisplayGroups.Contains(g.Guid)).Select(group =>
            {
                var newWall = new NewWall(group.Name, "Light Blue", group.Guid);
                newWall.SetDesktopRelativeBounds(group.DesktopRectangle);
                return CreateWall(newWall);
            }).ToList();
        }

        public IWall BuildMigratedWall(MigrationWallDto migratingWall)
        {
            var newWall = new NewWall(migratingWall.Name);
            newWall.SetWallId(Guid.Parse(migratingWall.Id));
            newWall.SetDesktopRelativeBounds(migratingWall.Bounds);
            newWall.WallPort = newWall.CLIPort = ushort.Parse(migratingWall.Port);

            return CreateWall(newWall);
        }

        public IWall CreateWall(INewWall newWall)
        {
            if (newWall.WallId == Guid.Empty)
            {
                newWall.SetWallId(guidGenerator.GetGuid());
            }

            if (newWall.WallPort == null || newWall.CollaborationPort == null)
            {
                var ports = portAllocationService.RequestPorts(new PortAllocationSet()).Ports;
                newWall.WallPort = newWall.WallPort ?? ports[PortType.Wall];
                newWall.CollaborationPort = newWall.CollaborationPort ?? ports[PortType.Collaboration];
            }

            if (newWall.WallStorageDirectory == null)
            {
                newWall.SetWallStorageDirectory(Path.Combine(componentPathHelper.ProgramDataDirectory.FullName, newWall.WallName));
            }

            if (newWall.DisplayGroup == null)
            {
                newWall.SetDisplayGroup(FindDisplayGroup(solletroDesktop, newWall.DisplayGroupId));
            }

            var wallConfig = new WallConfig
            {
                WallId = newWall.WallId,
                WallName = newWall.WallName,
                WallPort = newWall.WallPort.Value,
                CLIPort = newWall.CLIPort ?? newWall.WallPort.Value,
                CollaborationPort = newWall.CollaborationPort.Value,
                AutoStart = newWall.AutoStart,
                ShowInWebUi = newWall.ShowInWebUi,
                DisplayGroup = newWall.DisplayGroup,
                ScreenRectangles = ScreenRectanglesOf(newWall.DisplayGroup),
                DesktopRelativeBounds = newWall.DesktopRelativeBounds,
                WallStorageDirectory = new DirectoryInfoWrap(newWall.WallStorageDirectory),
                WallColourName = newWall.WallColorName,
                WallIconName = newWall.WallIconName,
                LastUpdated = DateTime.Now
            };

            wallConfig.DisplayControlSettings.PowerOnAtStartup = newWall.DisplayControlSettings.PowerOnAtStartup;
            wallConfig.DisplayControlSettings.PowerOffAtShutdown = newWall.DisplayControlSettings.PowerOffAtShutdown;

            return wallFactory.GetWallForConfig(wallConfig);
        }

        /// <summary>The display group of the driver with the id, or null when the driver has none</summary>
        internal static DisplayGroup FindDisplayGroup(ISolletroDesktop solletroDesktop, Guid displayGroupId)
        {
            return solletroDesktop.DisplayGroups.Where(g => g.Guid == displayGroupId).Select(group => new DisplayGroup
            {
                Id = group.Guid,
                Name = group.Name,
                RelativeDesktopLocation = group.DesktopRectangle,
                Screens = group.Screens.Select(s => new Domain.Models.Screen
                {
                    BitsPerPixel = s.BitsPerPixel,
                    Order = s.ScreenOrder,
                    RefreshRate = s.RefreshRate,
                    RelativeDesktopLocation = s.RelativeDesktopLocation,
                    RelativeGroupLocation = s.RelativeGroupLocation
                }).ToList()
            }).FirstOrDefault();
        }

        /// <summary>The desktop rectangles of the display group's screens, none without a group</summary>
        internal static List<Rectangle> ScreenRectanglesOf(DisplayGroup displayGroup)
        {
            return displayGroup?.Screens.Select(s => s.RelativeDesktopLocation).ToList() ?? new List<Rectangle>();
        }
    }
}
