using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Interfaces;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.WebAPI;
using DesktopServer.WebAPI.Interface.Models;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using NLog.Web;
using Shared.Branding.Infrastructure;
using Shared.Licensing.Interface.Services;
using Xunit;

namespace DesktopServer.Tests
{
    // One desktop server at a time: they share the store's folder, and the Web API installer keeps its container in a static field.
    [Collection(nameof(DesktopServerContainer))]
    public class WebApiTests
    {
        // The host as WebApiControlService builds and starts it after the global config's start, less HttpSys, which cannot run here; from
        // the program's folder, as the App sets it, where its web folder and packages are. The licence dongle stand-in finds no dongle:
        // the test begins behind the licence check, with a licence that is not server-only.
        [Fact]
        public async Task TheWebApiStartsAndServesTheWallsAndTheCallbackHub()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
                {
                    var port = server.Resolve<INetworkPortService>().GetRandomFreePortNumber();
                    var globalConfig = server.Resolve<IGlobalConfigRepository>();
                    await globalConfig.InitialiseAsync();
                    Startup.OEMApplicationTag = server.Resolve<IBrandingBootstrapper>().OEMStrings["OEM_APPLICATION_TAG"];
                    Startup.EnableSwaggerUI = globalConfig.GlobalWallConfig.EnableSwaggerUI;
                    Startup.IsURMActive = server.Resolve<ISecurityStatusService>().IsUrmActive;
                    Startup.IsServerOnly = false;
                    var host = WebHost.CreateDefaultBuilder()
                        .UseUrls($"http://localhost:{port}")
                        .UseStartup<Startup>()
                        .ConfigureLogging(logging => logging.ClearProviders())
                        .UseNLog()
                        .Build();

                    using (host)
                    using (var client = new HttpClient { BaseAddress = new Uri($"http://localhost:{port}/") })
                    {
                        await host.StartAsync();

                        var walls = JsonConvert.DeserializeObject<List<WallDto>>(await client.GetStringAsync("api/v1/walls"));
                        var negotiate = await client.PostAsync("callbacks/negotiate", null);
                        await host.StopAsync();

                        Assert.True(Assert.Single(walls).IsBlueprintWall);
                        Assert.Equal(HttpStatusCode.OK, negotiate.StatusCode);
                    }
                }
            }
            finally
            {
                DesktopServerContainer.RecordInternalHubCalls(null);
                DesktopServerContainer.RecordCallbackHubCalls(null);
            }
        }
    }
}
