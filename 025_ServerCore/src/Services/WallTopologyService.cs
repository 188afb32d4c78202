/*
 * Builds the wall topology from the wall configuration and rebuilds it only when a config change
 * needs it. It listens to WallConfigChanged from the constructor onwards. A rebuild happens when
 * no topology exists yet, when the change forces one, or when the config's desktop-relative bounds
 * differ from the current topology's. The first build and builds during initialisation raise no
 * events. Later rebuilds raise WallTopologyChanged and then notify the callback hub.
 */
using System;
using System.Threading.Tasks;
using Diagnostics.Logging;
using Server.Core.Factories;
using Server.Core.Interface.Models;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Core.Services
{
    internal sealed class WallTopologyService : IWallTopologyService
    {
        private readonly ICallbackHubService callbackHubService;
        private readonly IWallTopologyFactory wallTopologyFactory;

        public WallTopologyService(ICallbackHubService callbackHubService, IWallConfigService wallConfigService,
                                   IWallTopologyFactory wallTopologyFactory)
        {
            this.callbackHubService = callbackHubService;
            this.wallTopologyFactory = wallTopologyFactory;

            // The config service is only used to subscribe here and is not kept. The handler is an
            // async lambda, so its exceptions do not reach whoever raised the event.
            wallConfigService.WallConfigChanged += async (s, e) => await OnWallConfigChangedAsync(s, e);
        }

        #region IWallTopologyService implementation

        public event EventHandler<WallTopologyChangedEventArgs> WallTopologyChanged;

        public IWallTopology WallTopology { get; private set; }

        #endregion

        private async Task OnWallConfigChangedAsync(object sender, WallConfigChangedEventArgs e)
        {
            // For example, a reload with the same bounds and no force flag leaves the topology and
            // its listeners untouched.
            if (WallTopology == null ||
                e.ForceTopologyChange ||
                !e.WallConfig.DesktopRelativeBounds.Equals(WallTopology.DesktopRelativeBounds))
            {
                // Events are suppressed when no topology existed before this rebuild. On the very
                // first config there is no old topology to compare against or report.
                await UpdateWallTopologyAsync(e.WallConfig, e.Initialising || WallTopology == null);
            }
        }

        private async Task UpdateWallTopologyAsync(IWallConfig wallConfig, bool suppressEvents)
        {
            var wallTopology = wallTopologyFactory.CreateWallTopologyFromWallConfig(wallConfig);
            // On the first build the old topology is still null, so the "Old" part of the log is
            // empty.
            NativeDiagnostics.Log($@"Wall Topology change detected, Old:{Environment.NewLine}{WallTopology}{Environment.NewLine}New:{Environment.NewLine}{wallTopology}");
            WallTopology = wallTopology;

            if (!suppressEvents)
            {
                // Local subscribers are told first and the callback hub second. Both receive the
                // new topology that has just been stored.
                WallTopologyChanged?.Invoke(this, new WallTopologyChangedEventArgs(WallTopology));
                await callbackHubService.WallTopologyChangedAsync(WallTopology);
            }
        }
    }
}
