/*
 * Declares translation in both directions between the window and wall frame models and their
 * layout forms, with one To and one From method for each model.
 */
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface ILayoutFrameTranslator
  {
    LayoutWindowFrameModel ToLayoutWindowFrameModel(WindowFrameModel windowFrameModel);

    WindowFrameModel FromLayoutWindowFrameModel(LayoutWindowFrameModel layoutModel);

    LayoutWallFrameModel ToLayoutWallFrameModel(WallFrameModel wallFrameModel);

    WallFrameModel FromLayoutWallFrameModel(LayoutWallFrameModel layoutModel);
  }
}
