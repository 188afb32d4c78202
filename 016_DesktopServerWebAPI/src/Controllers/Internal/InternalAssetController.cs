/*
 * Receives internal POST notifications that a global banner or favourite definition was added,
 * updated or deleted, and forwards each one to the internal callback hub service. Each call is
 * awaited, so any exception from the hub reaches the caller. Added and updated notifications
 * identify the definition by a database id string, while deleted ones carry a Guid definition id.
 * Every call passes true as the second argument. Favourites have only added and deleted routes
 * here.
 */
using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Services;
using Microsoft.AspNetCore.Mvc;

namespace DesktopServer.WebAPI.Controllers.Internal
{
    /// <summary>
    /// This controller should never be exposed on anything other than an internal API
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/internal/asset")]
    [ApiController]
    public class InternalAssetController
    {
        /// <summary>
        /// The only dependency; every endpoint is a single awaited call on it.
        /// </summary>
        private readonly IInternalCallbackHubService callbackHubService;

        public InternalAssetController(IInternalCallbackHubService callbackHubService)
        {
            this.callbackHubService = callbackHubService;
        }

        [HttpPost("process-added-global-banner")]
        public async Task ProcessAddedGlobalBannerDefinition(string bannerDefinitionDatabaseId)
        {
            await callbackHubService.GlobalBannerDefinitionAddedAsync(bannerDefinitionDatabaseId, true);
        }

        /// <summary>
        /// Takes a Guid rather than the database id string used by the add and update routes. The
        /// route has no placeholder for it, so it binds from the query string.
        /// </summary>
        [HttpPost("process-deleted-global-banner")]
        public async Task ProcessDeletedGlobalBannerDefinition(Guid bannerDefinitionId)
        {
            await callbackHubService.GlobalBannerDefinitionDeletedAsync(bannerDefinitionId, true);
        }

        [HttpPost("process-updated-global-banner")]
        public async Task ProcessUpdatedGlobalBannerDefinition(string bannerDefinitionDatabaseId)
        {
            await callbackHubService.GlobalBannerDefinitionUpdatedAsync(bannerDefinitionDatabaseId, true);
        }

        [HttpPost("process-added-global-favourite")]
        public async Task ProcessAddedGlobalFavouriteDefinition(string favouriteDefinitionDatabaseId)
        {
            await callbackHubService.GlobalFavouriteDefinitionAddedAsync(favouriteDefinitionDatabaseId, true);
        }

        [HttpPost("process-deleted-global-favourite")]
        public async Task ProcessDeletedGlobalFavouriteDefinition(Guid favouriteDefinitionId)
        {
            await callbackHubService.GlobalFavouriteDefinitionDeletedAsync(favouriteDefinitionId, true);
        }
    }
}
