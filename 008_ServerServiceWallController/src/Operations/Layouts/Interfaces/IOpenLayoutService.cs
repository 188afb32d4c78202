/*
 * Declares how layouts are opened: at startup, from a LocalLayoutDto, from a server Layout or by
 * its file name, with security enforcement off by default. It also covers opening a single
 * LayoutWindow for a favourite request and switching an existing IDisplayWindow, and it exposes an
 * IsOpeningLayout flag.
 */
using Server.Domain.Models.Asset;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Asset;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts.Interfaces
{
  public interface IOpenLayoutService
  {
    bool IsOpeningLayout { get; }

    Task OpenLayoutOnStartupAsync();

    Task OpenLocalLayoutAsync(LocalLayoutDto localLayoutDto);

    Task OpenServerLayoutAsync(Layout layout, bool enforceSecurity = false);

    Task OpenServerLayoutByNameAsync(string filename, bool enforceSecurity = false);

    Task OpenSingleLayoutWindow(LayoutWindow window, NewFavouriteRequest request);

    /// <summary>
    /// Unlike opening, switching takes the favourite definition and the IDisplayWindow to act on
    /// rather than a LayoutWindow.
    /// </summary>
    Task SwitchSingleLayoutWindow(
      IFavouriteDefinition definition,
      SwitchFavouriteRequest request,
      IDisplayWindow displayWindow);
  }
}
