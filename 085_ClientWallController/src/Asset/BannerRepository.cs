/*
 * Holds the banner regions currently on the wall and keeps them in step with open, update and
 * close callbacks. Initialise replaces the contents and sets whether banners are supported; until
 * it is called with true, every callback returns without doing anything. Open and update callbacks
 * go through UpdateBannerRegion, which updates a region in place by BannerRegionId or adds it and
 * raises BannerRegionAdded. Close callbacks go through Close or CloseAll, which remove regions and
 * raise BannerRegionRemoved. Close and CloseAll lock on the read-only BannerRegions wrapper, and
 * the close callbacks also take callbackLock around those calls.
 */
namespace Client.WallController.Asset
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Client.Domain.Asset;

    using global::Core.Utility.Extensions;

    /// <inheritdoc />
    /// A collection of all banner regions on the wall.
    public class BannerRepository : IBannerRepository
    {
        /// <summary>
        /// Backing store that only this class changes; callers see it through the BannerRegions
        /// wrapper, which reflects every change made here.
        /// </summary>
        private readonly ObservableCollection<IBannerRegion> bannerRegions;
        /// <summary>
        /// Stays false until Initialise sets it, so callbacks that arrive before Initialise are
        /// dropped.
        /// </summary>
        private bool bannersSupported;
        /// <summary>
        /// Serialises the close callbacks against each other; Close then also locks BannerRegions,
        /// so the order is always callbackLock first.
        /// </summary>
        private readonly object callbackLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerRepository"/> class
        /// </summary>
        public BannerRepository()
        {
            bannerRegions = new ObservableCollection<IBannerRegion>();
            BannerRegions = new ReadOnlyObservableCollection<IBannerRegion>(bannerRegions);
        }

        public event EventHandler<IBannerRegion> BannerRegionAdded;

        public event EventHandler<IBannerRegion> BannerRegionRemoved;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<IBannerRegion> BannerRegions { get; }

        /// <inheritdoc />
        public void Initialise(List<IBannerRegion> initialBannerRegions, bool isSupported)
        {
            bannersSupported = isSupported;
            // Clear raises no BannerRegionRemoved for the regions it drops; only the new regions
            // get events, one BannerRegionAdded each.
            bannerRegions.Clear();
            bannerRegions.AddRange(initialBannerRegions);
            foreach (var bannerRegion in bannerRegions)
            {
                BannerRegionAdded?.Invoke(this, bannerRegion);
            }
        }

        /// <inheritdoc />
        public void UpdateBannerRegion(IBannerRegion region)
        {
            // Regions are matched by BannerRegionId. An existing instance stays in the collection
            // and is given the incoming data through UpdateRegion, with no event raised.
            if (bannerRegions.Any(x => x.BannerRegionId == region.BannerRegionId))
            {
                bannerRegions.First(x => x.BannerRegionId == region.BannerRegionId).UpdateRegion(region);
            }
            else
            {
                bannerRegions.Add(region);
                BannerRegionAdded?.Invoke(this, region);
            }
        }

        /// <inheritdoc />
        public void CloseAll()
        {
            lock (BannerRegions)
            {
                // Each pass removes the first region through Close, so every region raises its own
                // BannerRegionRemoved. Close takes the same lock again, which C# allows on the
                // same thread.
                while (BannerRegions.Any())
                {
                    var bannerRegion = BannerRegions.FirstOrDefault();

                    // A null entry ends the loop and leaves the remaining regions in place.
                    if (bannerRegion == null)
                    {
                        return;
                    }

                    Close(bannerRegion.BannerRegionId);
                }
            }
        }

        /// <inheritdoc />
        public void Close(Guid bannerRegionId)
        {
            lock (BannerRegions)
            {
                if (!BannerRegions.Any())
                {
                    return;
                }

                var region = BannerRegions.FirstOrDefault(w => w.BannerRegionId == bannerRegionId);
                // An unknown id is ignored and raises no event.
                if (region == null)
                {
                    return;
                }

                bannerRegions.Remove(region);
                // Raised while the lock is still held, after the region has left the collection.
                BannerRegionRemoved?.Invoke(this, region);
            }
        }

        /// <inheritdoc />
        public void OnBannerOpenedCallback(object sender, IBannerRegion bannerRegion)
        {
            if (!bannersSupported)
            {
                return;
            }

            UpdateBannerRegion(bannerRegion);
        }

        /// <inheritdoc />
        public void OnBannerUpdatedCallback(object sender, IBannerRegion bannerRegion)
        {
            if (!bannersSupported)
            {
                return;
            }

            UpdateBannerRegion(bannerRegion);
        }

        /// <inheritdoc />
        public void OnAllBannersClosedCallback(object sender, EventArgs e)
        {
            if (!bannersSupported)
            {
                return;
            }

            lock (callbackLock)
            {
                CloseAll();
            }
        }

        /// <inheritdoc />
        public void OnBannersClosedCallback(object sender, Guid regionId)
        {
            if (!bannersSupported)
            {
                return;
            }

            lock (callbackLock)
            {
                Close(regionId);
            }
        }

        /// <inheritdoc />
        public void OnBannersClosedCallback(object sender, List<Guid> regionIds)
        {
            if (!bannersSupported)
            {
                return;
            }

            lock (callbackLock)
            {
                // Each id is closed separately, so each removal raises its own event, and ids that
                // are not found are skipped.
                foreach (var regionId in regionIds)
                {
                    Close(regionId);
                }
            }
        }
    }
}
