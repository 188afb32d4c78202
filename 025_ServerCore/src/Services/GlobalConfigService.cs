/*
 * Keeps the global media and wall configuration in memory: InitialiseAsync loads both once, then
 * reloads them whenever the internal SignalR hub raises its reload event. Until the first load
 * finishes, both properties hold their defaults.
 */
using System;
using System.Threading.Tasks;
using Server.Core.Interface.Services;
using Server.Data.Services;
using Server.Domain.Models.GlobalConfig;
using Server.ServiceReference.Services;

namespace Server.Core.Services
{
    public class GlobalConfigService: IGlobalConfigService
    {
        private readonly IGlobalConfigDataService globalConfigDataService;
        private readonly IInternalSignalRHubService internalSignalRHubService;
        public GlobalMediaConfig GlobalMediaConfig { get; private set; }
        public GlobalWallConfig GlobalWallConfig { get; private set; }

        public GlobalConfigService(IGlobalConfigDataService globalConfigDataService, IInternalSignalRHubService internalSignalRHubService)
        {
            this.globalConfigDataService = globalConfigDataService;
            this.internalSignalRHubService = internalSignalRHubService;
        }

        public async Task InitialiseAsync()
        {
            await ReloadGlobalConfig(this, null);
            // Subscribing only after the first load means a reload notice raised during that load
            // is not handled; each further InitialiseAsync call adds another handler.
            internalSignalRHubService.ReloadGlobalConfigReceived += async (sender, e) => await ReloadGlobalConfig(sender, e);
        }

        private async Task ReloadGlobalConfig(object sender, EventArgs e)
        {
            // Media config is replaced before wall config, so a reader between the two awaits sees
            // new media settings with old wall settings.
            GlobalMediaConfig = await globalConfigDataService.GetGlobalMediaConfigAsync();
            GlobalWallConfig = await globalConfigDataService.GetGlobalWallConfigAsync();
        }
    }
}
