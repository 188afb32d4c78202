/*
 * Declares operations shared across wall controller features. They close a region's old source,
 * find an IDisplayWindow by region, handle or window number, open a source instance for a region,
 * set window content, and check whether a schedule supports seamless transitions.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Interfaces
{
  public interface ICommonOperation
  {
    Task CloseOldSourceAsync(IDisplayRegion displayRegion);

    IDisplayWindow FindDisplayWindowByRegion(IDisplayRegion displayRegion);

    IDisplayWindow FindDisplayWindowByHandle(string windowHandle);

    IDisplayWindow FindDisplayWindowByWindowNumber(int windowNumber);

    /// <summary>
    /// isBuffer must always be passed, while IOpenSourceParams defaults to null, so a caller with
    /// no extra parameters passes only three arguments.
    /// </summary>
    Task<ISourceInstance> OpenNewSourceAsync(
      IDisplayRegion region,
      ISourceDefinition source,
      bool isBuffer,
      IOpenSourceParams openSourceParams = null);

    Task SetWindowContentAsync(
      IDisplayWindow window,
      IDisplayRegion region,
      ISourceInstance source);

    bool DoesSourceSupportsSeamlessTransitions(ISourceSchedule carouselSchedule);
  }
}
