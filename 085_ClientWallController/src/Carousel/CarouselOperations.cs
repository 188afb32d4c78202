/*
 * Switches a display region's carousel mode and its running state by setting a flag on the region
 * and then sending the whole region to the service proxy. IsCarousel changes go through
 * ChangeRegionCarouselStateAsync, while IsCarouselActive changes go through
 * ChangeCarouselStateAsync.
 */
using System.Threading.Tasks;
using Client.ServiceReference;
using Client.Domain.Models;

namespace Client.WallController.Carousel
{
    using global::Core.Utility;

    public class CarouselOperations : ICarouselOperations
    {
        #region Public Methods and Operators

        public async Task CarouselOnAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            // The flag is written on the shared region object before the await, so the region
            // passed to the service already carries the new state, and nothing here reverts it
            // afterwards.
            region.IsCarousel = true;
            await service.ChangeRegionCarouselStateAsync(region);
        }

        public async Task CarouselOffAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            region.IsCarousel = false;
            await service.ChangeRegionCarouselStateAsync(region);
        }
        public async Task StartCarouselAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            region.IsCarouselActive = true;
            await service.ChangeCarouselStateAsync(region);
        }

        public async Task StopCarouselAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            region.IsCarouselActive = false;
            await service.ChangeCarouselStateAsync(region);
        }

        #endregion
    }
}
