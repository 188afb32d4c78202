/*
 * Declares translation in both directions between a coloured border model and its layout form; the
 * reverse direction returns the concrete ColouredBorderModel rather than the interface.
 */
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Layouts;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface ILayoutColouredBorderTranslator
  {
    LayoutColouredBorderModel ToLayoutColouredBorderModel(
      IColouredBorderModel colouredBorderModel);

    ColouredBorderModel FromLayoutColouredBorderModel(LayoutColouredBorderModel layoutModel);
  }
}
