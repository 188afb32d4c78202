/*
 * Declares two asynchronous calls, one for the parent and one for a child. Each takes a new
 * display region and its window region and returns an IDisplayRegion.
 */
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface IUpdateSchedulerCarouselCells
  {
    Task<IDisplayRegion> UpdateScheduleClientItemsFromParentAsync(
      IDisplayRegion newDisplayRegion,
      IDisplayRegion windowRegion);

    Task<IDisplayRegion> UpdateScheduleClientItemsChildAsync(
      IDisplayRegion newDisplayRegion,
      IDisplayRegion windowRegion);
  }
}
