/*
 * Declares the contract for the store of open banner regions. Callers read a read-only observable
 * collection and seed it with Initialise. Notifications arrive through the callback methods, whose
 * (object sender, argument) signatures fit event handlers. Changes are announced through
 * BannerRegionAdded and BannerRegionRemoved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Client.Domain.Asset;
using Client.Domain.Models;

namespace Client.WallController.Asset
{
    public interface IBannerRepository
    {
        ReadOnlyObservableCollection<IBannerRegion> BannerRegions { get; }
        void Initialise(List<IBannerRegion> initialBannerRegions, bool isSupported);
        void UpdateBannerRegion(IBannerRegion region);
        void CloseAll();
        void Close(Guid bannerRegionId);
        void OnBannerOpenedCallback(object sender, IBannerRegion bannerRegion);
        void OnBannerUpdatedCallback(object sender, IBannerRegion bannerRegion);
        void OnAllBannersClosedCallback(object sender, EventArgs e);
        /// <summary>
        /// Two overloads take either a single region id or a list of ids.
        /// </summary>
        void OnBannersClosedCallback(object sender, Guid regionId);
        void OnBannersClosedCallback(object sender, List<Guid> regionIds);
        event EventHandler<IBannerRegion> BannerRegionAdded;
        event EventHandler<IBannerRegion> BannerRegionRemoved;
    }
}
