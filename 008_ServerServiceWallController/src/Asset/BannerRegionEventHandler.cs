/*
 * Relays banner region moves to connected clients. Once attached to a region, each RegionMoved
 * event is turned into a region DTO and sent through the callback hub. Removing detaches the same
 * handler, so attach and remove calls are paired per region.
 */
using System;
using Core.Utility;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Operations.Banners;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Asset
{
	public class BannerRegionEventHandler : IBannerRegionEventHandler
	{
		private readonly IBannerDtoTranslator dtoTranslator;
		private readonly ICallbackHubService callbackHubService;

		public BannerRegionEventHandler(IBannerDtoTranslator dtoTranslator, ICallbackHubService callbackHubService)
		{
			this.dtoTranslator = dtoTranslator;
			this.callbackHubService = callbackHubService;
		}

		public void AttachEventHandlers(IBannerRegion region)
		{
			ValueGuard.ThrowIfNull(region, nameof(region));

			region.RegionMoved += RegionMoved;
		}

		public void RemoveEventHandlers(IBannerRegion region)
		{
			ValueGuard.ThrowIfNull(region, nameof(region));

			region.RegionMoved -= RegionMoved;
		}

		/// <summary>
		/// Async void because it is an event handler. Exceptions from translation or delivery are
		/// caught here so they do not reach the code that raised the event.
		/// </summary>
		private async void RegionMoved(object sender, EventArgs e)
		{
			var bannerRegion = sender as IBannerRegion;
			if (sender == null)
			{
				return;
			}

			try
			{
				await callbackHubService.BannerRegionUpdatedAsync(dtoTranslator.CreateBannerRegionDto(bannerRegion));
			}
			catch (Exception)
			{
				// Callback delivery failures are not propagated out of the event handler.
			}
		}
	}
}
