/*
 * Closes banner regions: each close disposes the live banner, removes the region, notifies
 * clients, deletes a transient definition that nothing uses any more and reports a layout change.
 * The batch variants call CloseBannerAsync with the per-region callback turned off, then send one
 * aggregate notification. A change of wall topology closes every banner.
 */
using Server.Core.Interface.Models;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Operations.Layouts;
using Shared.Sources.Interfaces;
using Server.WebAPI.InternalInterface.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
    public class CloseBannerOperations : ICloseBannerOperations
    {
        private readonly IBannerDefinitionRepository definitionRepository;
        private readonly IBannerRegionRepository bannerRegionRepository;
        private readonly ICallbackHubService callbackHubService;
        private readonly IBannerDisposalService bannerDisposalService;
        private readonly ICurrentLayoutService currentLayoutService;

        public CloseBannerOperations(
            IBannerDefinitionRepository definitionRepository,
            IBannerDisposalService bannerDisposalService,
            IBannerRegionRepository bannerRegionRepository,
            ICallbackHubService callbackHubService,
            IWallTopologyService wallTopologyService,
            ICurrentLayoutService currentLayoutService)
        {
            this.definitionRepository = definitionRepository;
            this.bannerRegionRepository = bannerRegionRepository;
            this.callbackHubService = callbackHubService;
            this.bannerDisposalService = bannerDisposalService;
            this.currentLayoutService = currentLayoutService;
            // The handler is an async lambda, so whatever raises WallTopologyChanged does not wait
            // for the banners to close.
            wallTopologyService.WallTopologyChanged += async (s, e) => await this.OnWallTopologyChanged().ConfigureAwait(false);
        }

        public async Task CloseBannerAsync(Guid bannerRegionId, bool triggerCallBack = true)
        {
            // An unknown id returns quietly, with no callback and no layout change.
            if(!bannerRegionRepository.RegionExist(bannerRegionId))
            {
                return;
            }

            var bannerInstance = this.bannerRegionRepository.BannerRegions.FirstOrDefault(x => x.BannerRegionId.Equals(bannerRegionId));

            var definitionId = Guid.Empty;
            // Only a region with a live instance is disposed and supplies its definition id; the
            // region is removed from the repository either way.
            if (bannerInstance?.BannerInstance != null)
            {
                definitionId = bannerInstance.BannerDefinition.BannerDefinitionId;
                await this.bannerDisposalService.DisposeBannerAsync(bannerInstance).ConfigureAwait(false);
            }

            // The region is removed before DeleteTransientBanner runs, so it no longer counts as a
            // user of its definition.
            this.bannerRegionRepository.Remove(bannerRegionId);

            if (triggerCallBack)
            {
                await callbackHubService.BannerRegionClosedAsync(bannerRegionId).ConfigureAwait(false);
            }
            
            await DeleteTransientBanner(definitionId).ConfigureAwait(false);

            await this.currentLayoutService.LayoutChangedAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Every close is started before any is awaited, so they run concurrently. Each close still
        /// reports its own layout change, and only the all-closed callback reaches clients.
        /// </summary>
        public async Task CloseAllBannerAsync()
        {
            var taskList = new List<Task>();

            foreach (var region in this.bannerRegionRepository.BannerRegions)
            {
                taskList.Add(this.CloseBannerAsync(region.BannerRegionId, false));
            }

            await Task.WhenAll(taskList).ConfigureAwait(false);
            await this.callbackHubService.AllBannersClosedAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Regions are closed one after another and their ids collected in order; one
        /// BannerRegionsClosed callback is sent even when no region matched.
        /// </summary>
        public async Task CloseBannerRegionContainingDefinition(Guid bannerDefinitionId)
        {
            var associatedBanners = this.bannerRegionRepository.BannerRegions.Where(x => x.BannerDefinition.BannerDefinitionId == bannerDefinitionId);

            var bannersId = new List<Guid>();
            foreach (var banner in associatedBanners)
            {
                await this.CloseBannerAsync(banner.BannerRegionId, false).ConfigureAwait(false);
                bannersId.Add(banner.BannerRegionId);
            }

            await this.callbackHubService.BannerRegionsClosedAsync(bannersId).ConfigureAwait(false);
        }

        /// <summary>
        /// A definition is deleted only when it exists, is transient and no remaining region refers
        /// to it. With no regions left the All check is true, so the definition is deleted.
        /// </summary>
        public async Task DeleteTransientBanner(Guid bannerDefId)
        {
            var bannerDef = this.definitionRepository.GetBannerDefinition(bannerDefId);
            if (bannerDef == null || bannerDef.Lifetime != SourceDefinitionLifetime.Transient)
            {
                return;
            }

            if (this.bannerRegionRepository.BannerRegions.Select(i => i.BannerDefinition).All(s => s.BannerDefinitionId != bannerDefId))
            {
                await this.definitionRepository.DeleteBannerDefinitionAsync(bannerDefId).ConfigureAwait(false);
            }
        }

        private async Task OnWallTopologyChanged()
        {
            await this.CloseAllBannerAsync().ConfigureAwait(false);
        }
    }
}
