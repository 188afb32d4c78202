/*
 * Declares one asynchronous call that sets an ISourceInstance as the content of an IDisplayWindow
 * for a given IDisplayRegion.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Interfaces
{
  public interface ISetContentOperation
  {
    Task SetContentAsync(
      IDisplayWindow window,
      IDisplayRegion displayRegion,
      ISourceInstance targetSourceItem);
  }
}
