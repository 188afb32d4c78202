/*
 * Declares attaching and removing event handlers for an IDisplayRegion, a settable IsEnabled
 * switch, and an asynchronous region client callback.
 */
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Interfaces
{
  public interface IRegionEventHandler
  {
    bool IsEnabled { get; set; }

    void AttachEventHandlers(IDisplayRegion region);

    void RemoveEventHandlers(IDisplayRegion region);

    Task InvokeRegionClientCallbackAsync(IDisplayRegion region);
  }
}
