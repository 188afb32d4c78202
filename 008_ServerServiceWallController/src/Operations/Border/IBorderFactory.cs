/*
 * Declares a border factory that exposes an IWindowBorderFactory and creates or updates an IBorder
 * from an IColouredBorderModel.
 */
using NativeAPIs.Shared.Vfx.Interfaces;
using NativeAPIs.VfxEasy.Borders.Factories;
using Server.Domain.Models;
using Server.Domain.Models.ColouredBorders;

namespace Server.Service.WallController.Operations.Border
{
  public interface IBorderFactory
  {
    IWindowBorderFactory WindowBorderFactory { get; }

    IBorder CreateBorderFromModel(IColouredBorderModel colourBorderModel);

    /// <summary>
    /// Takes the window size as a NordeviaSize. Besides returning the resulting IBorder, it reports
    /// through the out flag whether a window handle has to be set.
    /// </summary>
    IBorder UpdateBorderFromModel(
      IBorder border,
      IColouredBorderModel colourBorderModel,
      NordeviaSize windowRectSize,
      out bool isSetWindowHandleRequired);
  }
}
