/*
 * Declares four async carousel operations, each taking the service proxy and the display region:
 * carousel on, off, start and stop.
 */
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;

namespace Client.WallController.Carousel
{
    public interface ICarouselOperations
    {
        Task CarouselOnAsync(IServiceProxy service, IDisplayRegion region);
        Task CarouselOffAsync(IServiceProxy service, IDisplayRegion region);
        Task StartCarouselAsync(IServiceProxy service, IDisplayRegion region);
        Task StopCarouselAsync(IServiceProxy service, IDisplayRegion region);
    }
}
