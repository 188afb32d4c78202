/*
 * Declares coloured border operations keyed by a display region Guid: update, remove, read the
 * current or default border model, and recreate it if required. UpdateWindowAsync takes the
 * IDisplayRegion itself instead.
 */
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Windows;
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Border
{
  public interface IColouredBorderOperation
  {
    Task UpdateBorderAsync(Guid displayRegionId, IColouredBorderModel colourBorder);

    Task RemoveBorderAsync(Guid displayRegionId);

    IColouredBorderModel GetColouredBorder(Guid displayRegionId);

    IColouredBorderModel GetDefaultBorder(Guid displayRegionId);

    Task UpdateWindowAsync(IDisplayRegion displayRegion);

    Task RecreateBorderIfRequiredAsync(Guid displayRegionId);
  }
}
