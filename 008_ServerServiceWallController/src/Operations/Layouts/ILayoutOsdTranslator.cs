/*
 * Declares converting an IOsdModel to a LayoutOsdModel and rebuilding an OsdModel from one.
 */
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Osd;

namespace Server.Service.WallController.Operations.Layouts
{
  public interface ILayoutOsdTranslator
  {
    LayoutOsdModel TranslateToLayoutOsd(IOsdModel osd);

    OsdModel RebuildOsdModel(LayoutOsdModel osdModel);
  }
}
