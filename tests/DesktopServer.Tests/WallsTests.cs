using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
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
    // The licence dongle stand-in finds no dongle: the start's licence check would refuse, so each test begins behind it.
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

        [Fact]
        public async Task TheWallsListHoldsTheBlueprintWallMadeAtStart()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var wall = Assert.Single(server.Resolve<WallsController>().GetWalls().Value);

                Assert.True(wall.IsBlueprintWall);
                Assert.Equal("Blueprint", wall.WallName);
            }
        }

        [Fact]
        public async Task AnAddedWallIsReadBackByIdWithFreePortsAndASecondNeedsAMultiWallLicence()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var controller = server.Resolve<WallsController>();
                var ports = server.Resolve<ServerController>().GetFreePorts();
                var request = Request("Wall 1");
                request.WallPort = ports.WallPort;
                request.CollaborationPort = ports.CollaborationPort;

                await controller.CreateWallAsync(request);
                var added = controller.GetWalls().Value.Single(w => !w.IsBlueprintWall);
                var wall = controller.GetWallById(added.WallId).Value;
                var refusal = await Assert.ThrowsAsync<InvalidRequestException>(() => controller.CreateWallAsync(Request("Wall 2")));

                Assert.Equal(("Wall 1", "Green", WallConfigState.Valid), (wall.WallName, wall.WallColourName, wall.ConfigState));
                Assert.Equal((ports.WallPort, ports.CollaborationPort), (wall.WallPort, wall.CollaborationPort));
                Assert.NotEqual(ports.WallPort, ports.CollaborationPort);
                Assert.Equal((InvalidRequestReason.WallOperationNotAllowed, HttpStatusCode.BadRequest), (refusal.InvalidRequestReason, refusal.HttpStatusCode));
            }
        }

        [Fact]
        public async Task AnUpdatedWallIsKeptInTheStore()
        {
            Guid wallId;
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var controller = server.Resolve<WallsController>();
                await controller.CreateWallAsync(Request("Wall 1"));
                var wall = controller.GetWalls().Value.Single(w => !w.IsBlueprintWall);
                wallId = wall.WallId;

                var update = Request("Wall 1");
                update.WallPort = wall.WallPort;
                update.AutoStart = true;
                update.LayoutSettings = new LayoutSettingsDto { OpenLayoutOnStartup = LayoutOnStartup.Last };
                await controller.UpdateWallAsync(wallId, update);
                await controller.UpdateWallFrameAsync(wallId, new UpdateWallFrameRequest { Thickness = 4, FramesEnabled = true, WallFrameColour = new ColourDto { A = 255, R = 10 } });
            }

            using (var server = await DesktopServerContainer.StartAsync())
            {
                var wall = server.Resolve<IWallRepository>().GetWallByWallId(wallId).WallConfig;

                Assert.Equal((true, LayoutOnStartup.Last), (wall.AutoStart, wall.LayoutSettings.OpenLayoutOnStartup));
                Assert.Equal((4, true), (wall.FrameModel.Thickness, wall.FrameModel.FramesEnabled));
            }
        }

        [Fact]
        public async Task ADeletedWallIsListedAsDeletedUntilPurged()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var controller = server.Resolve<WallsController>();
                await controller.CreateWallAsync(Request("Wall 1"));
                var wallId = controller.GetWalls().Value.Single(w => !w.IsBlueprintWall).WallId;

                await controller.DeleteWallAsync(wallId);
                var remaining = controller.GetWalls().Value.Select(w => w.WallId);
                var deleted = (await controller.GetDeletedWalls()).Select(w => w.WallId);
                await controller.PurgeWallAsync(wallId);

                Assert.DoesNotContain(wallId, remaining);
                Assert.Equal(new[] { wallId }, deleted);
                Assert.Empty(await controller.GetDeletedWalls());
                Assert.Empty(await server.Resolve<IWallRepository>().GetDeletedWallsAsync());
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
        public async Task TheServerInformationIsRefusedWithTheLicence()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                Assert.Throws<LicensingException>(() => server.Resolve<ServerController>().GetServerInformation());
            }
        }
    }
}
