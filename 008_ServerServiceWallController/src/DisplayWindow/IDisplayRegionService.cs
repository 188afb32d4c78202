/*
 * Declares how display regions are built and changed: an IDisplayRegion is created from an
 * INewWindowRequest and later updated from another one, and an ILocationWindowRequest yields a
 * NordeviaRect.
 */
using Server.Domain.Models;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.Interfaces;

namespace Server.Service.WallController.DisplayWindow
{
  public interface IDisplayRegionService
  {
    IDisplayRegion CreateDisplayRegion(INewWindowRequest request);

    NordeviaRect GetRegionLocationWithinWallBounds(ILocationWindowRequest request);

    void UpdateDisplayRegion(IDisplayRegion displayRegion, INewWindowRequest request);
  }
}
