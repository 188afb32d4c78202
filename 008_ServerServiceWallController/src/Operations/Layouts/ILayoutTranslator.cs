/*
 * Declares translation in both directions between stored layout types and live wall objects.
 * Layout templates, windows, banners, regions, sources and properties become templates, new window
 * or banner requests, display regions, source schedules and property info. Display windows, banner
 * regions and templates go back to layout types, and GetFrameModel builds a WallFrameModel from a
 * LayoutOrigin.
 */
using Server.Domain.Models.Asset;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.SourceProperties;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts
{
  using Template = Server.Domain.Models.Templates.Template;

  public interface ILayoutTranslator
  {
    Template LayoutTemplateToTemplate(LayoutTemplate template);

    NewWindowRequest LayoutWindowToNewWindowRequest(LayoutWindow layoutWindow);

    /// <summary>
    /// Only the banner and source conversions are asynchronous; every other method here returns its
    /// result directly.
    /// </summary>
    Task<NewBannerRequest> LayoutBannerToNewBannerRequest(LayoutBanner layoutBanner);

    /// <summary>
    /// Window regions and child regions have separate methods, and each is given the IDisplayWindow
    /// that the region is built for.
    /// </summary>
    IDisplayRegion LayoutRegionToWindowDisplayRegion(
      LayoutRegion layoutRegion,
      IDisplayWindow window);

    IDisplayRegion LayoutRegionToChildDisplayRegion(
      LayoutRegion layoutRegion,
      IDisplayWindow window);

    Task<ISourceSchedule> LayoutSourceToSource(LayoutSource layoutSource);

    SourcePropertyInfo LayoutPropertyToSourceProperty(
      ISourceSchedule sourceSchedule,
      LayoutProperty layoutProperty);

    LayoutWindow DisplayWindowToLayoutWindow(IDisplayWindow displayRegion);

    LayoutBanner BannerRegionToLayoutBanner(IBannerRegion bannerRegion);

    LayoutTemplate TemplateToLayoutTemplate(Template template);

    WallFrameModel GetFrameModel(LayoutOrigin layoutOrigin);
  }
}
