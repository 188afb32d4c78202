using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Interfaces;
using DesktopServer.Core.Interface.Dto;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Controllers;
using DesktopServer.WebAPI.Enums;
using DesktopServer.WebAPI.Exceptions;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Primitives;
using DesktopServer.WebAPI.Interface.Models.Requests;
using Shared.Data.Enums;
using Shared.Licensing.Interface;
using Xunit;

namespace DesktopServer.Tests
{
    // The licence dongle stand-in finds no dongle: the start's licence check would refuse, so each test begins behind it, and a wall
    // other than the blueprint wall is refused; the tests that need one build it and add it as AddWallAsync does after its check.
    // One desktop server at a time: they share the store's folder, and the Web API installer keeps its container in a static field.
    [Collection(nameof(DesktopServerContainer))]
    public class WallsTests
    {
        private static UpdateWallRequest Request(string name) => new UpdateWallRequest
        {
            WallName = name,
            DesktopRelativeBounds = new RectangleDto { Width = 1920, Height = 1080 },
            DisplayControlSettings = new DisplayControlSettingsDto(),
            WallColorName = "Green",
            WallIconName = "Grid"
        };

        private static async Task<IWall> AddWallAsync(DesktopServerContainer server, IWall wall)
        {
            await server.Resolve<IWallRepository>().AddWallAsync(wall);
            return wall;
        }

        private static IWall BuildWall(DesktopServerContainer server, string name) => server.Resolve<IWallCreationService>().CreateWall(new NewWall(name));

        [Fact]
        public async Task TheWallsListHoldsTheBlueprintWallMadeAtStart()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var wall = Assert.Single(server.Resolve<WallsController>().GetWalls().Value);

                Assert.True(wall.IsBlueprintWall);
                Assert.Equal("Blueprint", wall.WallName);
                Assert.Equal(Path.Combine(server.Resolve<IComponentPathHelper>().ProgramDataDirectory.FullName, "Blueprint"), wall.WallStorageDirectory);
            }
        }

        [Fact]
        public async Task CreatingAWallIsRefusedWithoutAMultiWallLicence()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var controller = server.Resolve<WallsController>();

                var refusal = await Assert.ThrowsAsync<InvalidRequestException>(() => controller.CreateWallAsync(Request("Wall 1")));

                Assert.Equal((InvalidRequestReason.WallOperationNotAllowed, HttpStatusCode.BadRequest), (refusal.InvalidRequestReason, refusal.HttpStatusCode));
                Assert.Equal("The license does not allow walls to be created", refusal.Message);
                Assert.Single(controller.GetWalls().Value);
            }
        }

        [Fact]
        public async Task AnAddedWallIsReadBackByIdInTheProgramDataFolder()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var added = await AddWallAsync(server, BuildWall(server, "Wall 1"));

                var wall = server.Resolve<WallsController>().GetWallById(added.Id).Value;

                Assert.Equal(("Wall 1", "Light Blue", WallConfigState.Valid), (wall.WallName, wall.WallColourName, wall.ConfigState));
                Assert.Equal(Path.Combine(server.Resolve<IComponentPathHelper>().ProgramDataDirectory.FullName, "Wall 1"), wall.WallStorageDirectory);
            }
        }

        // A new wall port takes the CLI port with it, and the clients are told of each change; the new port then asks the security
        // licence for the wall's security entry, which the dongle stand-in refuses once the wall is saved
        [Fact]
        public async Task AnUpdatedWallIsKeptInTheStore()
        {
            Guid wallId;
            ushort newPort;
            var calls = new List<string>();
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
                {
                    var controller = server.Resolve<WallsController>();
                    var added = await AddWallAsync(server, BuildWall(server, "Wall 1"));
                    wallId = added.Id;
                    newPort = (ushort)(added.WallConfig.WallPort + 100);
                    DesktopServerContainer.RecordCallbackHubCalls(calls);

                    var update = Request("Wall 1");
                    update.WallPort = newPort;
                    update.AutoStart = true;
                    update.LayoutSettings = new LayoutSettingsDto { OpenLayoutOnStartup = LayoutOnStartup.Last };
                    await Assert.ThrowsAsync<LicensingException>(() => controller.UpdateWallAsync(wallId, update));
                    await controller.UpdateWallFrameAsync(wallId, new UpdateWallFrameRequest { Thickness = 4, FramesEnabled = true, WallFrameColour = new ColourDto { A = 255, R = 10 } });
                }
            }
            finally
            {
                DesktopServerContainer.RecordCallbackHubCalls(null);
            }

            using (var server = await DesktopServerContainer.StartAsync())
            {
                var wall = server.Resolve<IWallRepository>().GetWallByWallId(wallId).WallConfig;

                Assert.Equal(new[] { "get_All", "WallUpdated", "get_All", "WallUpdated" }, calls);
                Assert.Equal((newPort, newPort), (wall.WallPort, wall.CLIPort));
                Assert.Equal((true, LayoutOnStartup.Last), (wall.AutoStart, wall.LayoutSettings.OpenLayoutOnStartup));
                Assert.Equal((4, true), (wall.FrameModel.Thickness, wall.FrameModel.FramesEnabled));
            }
        }

        [Fact]
        public async Task ADeletedWallIsListedAsDeletedUntilPurged()
        {
            Guid wallId;
            var calls = new List<string>();
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
                {
                    wallId = (await AddWallAsync(server, BuildWall(server, "Wall 1"))).Id;
                    DesktopServerContainer.RecordCallbackHubCalls(calls);
                    await server.Resolve<WallsController>().DeleteWallAsync(wallId);
                }
            }
            finally
            {
                DesktopServerContainer.RecordCallbackHubCalls(null);
            }

            Assert.Equal(new[] { "get_All", "WallDeleted" }, calls);

            using (var server = await DesktopServerContainer.StartAsync())
            {
                var controller = server.Resolve<WallsController>();

                Assert.DoesNotContain(wallId, controller.GetWalls().Value.Select(w => w.WallId));
                Assert.Equal(new[] { wallId }, (await controller.GetDeletedWalls()).Select(w => w.WallId));
                await controller.PurgeWallAsync(wallId);
            }

            using (var server = await DesktopServerContainer.StartAsync())
            {
                Assert.Empty(await server.Resolve<WallsController>().GetDeletedWalls());
                Assert.Null(server.Resolve<IWallRepository>().GetWallByWallId(wallId));
            }
        }

        // The migration file as the administration service writes it: its walls need a multi-wall licence, so under the dongle stand-in
        // none is imported and the file stays for a start that the licence allows; a file with no walls is moved aside once read
        [Fact]
        public async Task TheMigrationFileIsImportedAtStartWhenTheLicenceAllowsItsWalls()
        {
            string migrationFile;
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                migrationFile = Path.Combine(server.Resolve<IComponentPathHelper>().ProgramDataDirectory.FullName, "migration.xml");
            }

            var child = new MigrationWallDto { Name = "Child", Id = Guid.NewGuid().ToString(), Port = "8077" };
            Directory.CreateDirectory(Path.GetDirectoryName(migrationFile));
            try
            {
                File.WriteAllText(migrationFile, new XmlSerialization().Serialize(new MigrationDto { Walls = new List<MigrationWallDto> { child } }));
                using (var server = await DesktopServerContainer.StartAsync())
                {
                    Assert.Single(server.Resolve<WallsController>().GetWalls().Value);
                    Assert.True(File.Exists(migrationFile));
                }

                File.WriteAllText(migrationFile, new XmlSerialization().Serialize(new MigrationDto { Walls = new List<MigrationWallDto>() }));
                using (await DesktopServerContainer.StartAsync())
                {
                    Assert.False(File.Exists(migrationFile));
                    Assert.True(File.Exists(migrationFile + ".imported"));
                }
            }
            finally
            {
                File.Delete(migrationFile);
                File.Delete(migrationFile + ".imported");
            }
        }

        [Fact]
        public async Task AnUnknownWallIsNotFound()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var refusal = await Assert.ThrowsAsync<InvalidRequestException>(() => server.Resolve<WallsController>().DeleteWallAsync(Guid.NewGuid()));
                var displayRefusal = await Assert.ThrowsAsync<InvalidRequestException>(() => server.Resolve<DisplayControlController>().GetWallPowerState(Guid.NewGuid()));

                Assert.Equal((InvalidRequestReason.WallDoesNotExist, HttpStatusCode.NotFound), (refusal.InvalidRequestReason, refusal.HttpStatusCode));
                Assert.Equal(InvalidRequestReason.WallDoesNotExist, displayRefusal.InvalidRequestReason);
            }
        }

        // The worker is replaced by a script that writes its arguments and waits; the wall never connects, so stopping ends it.
        [Fact]
        public async Task AStartedWallRunsTheWallServerWorkerWithItsIdAndStops()
        {
            var worker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server.Service.WorkerProcess.exe");
            var arguments = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "worker-arguments.txt");
            File.Delete(arguments);
            File.WriteAllText(worker, $"#!/bin/sh\necho \"$@\" > \"{arguments}\"\nsleep 30\n");
            Process.Start("chmod", $"+x \"{worker}\"").WaitForExit();
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
                {
                    var controller = server.Resolve<WallsController>();
                    var wall = server.Resolve<IWallRepository>().GetBlueprintWall();

                    controller.StartWall(wall.Id);
                    for (var i = 0; i < 100 && !File.Exists(arguments); i++)
                    {
                        Thread.Sleep(50);
                    }

                    var startedState = wall.OperationalState;
                    await controller.StopWallAsync(wall.Id);
                    for (var i = 0; i < 100 && wall.OperationalState != WallOperationalState.Stopped; i++)
                    {
                        Thread.Sleep(50);
                    }

                    Assert.Equal(WallOperationalState.Starting, startedState);
                    Assert.Equal($"-ID={wall.Id}", File.ReadAllText(arguments).Trim());
                    Assert.Equal(WallOperationalState.Stopped, wall.OperationalState);
                }
            }
            finally
            {
                File.Delete(worker);
                File.Delete(arguments);
            }
        }

        [Fact]
        public async Task AWallWhoseWorkerCannotBeStartedStaysStopped()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var controller = server.Resolve<WallsController>();
                var wall = server.Resolve<IWallRepository>().GetBlueprintWall();

                Assert.Throws<Win32Exception>(() => controller.StartWall(wall.Id));
                var failedState = wall.OperationalState;
                await controller.StopWallAsync(wall.Id);

                Assert.Equal(WallOperationalState.Stopped, failedState);
                Assert.Equal(WallOperationalState.Stopped, wall.OperationalState);
            }
        }

        [Fact]
        public async Task TheServerInformationIsRefusedWithTheLicence()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                Assert.Throws<LicensingException>(() => server.Resolve<ServerController>().GetServerInformation());
            }
        }

        [Fact]
        public async Task TheFreePortsAreNewPortsInTheNetworkPortServicesRange()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var wall = (await AddWallAsync(server, BuildWall(server, "Wall 1"))).WallConfig;

                var ports = server.Resolve<ServerController>().GetFreePorts();

                Assert.Equal(4, new HashSet<ushort> { ports.WallPort, ports.CollaborationPort, wall.WallPort, wall.CollaborationPort }.Count);
                Assert.All(new[] { ports.WallPort, ports.CollaborationPort }, p => Assert.True(server.Resolve<INetworkPortService>().IsPortInRange(p)));
            }
        }
    }
}
