using DesktopServer.DisplayControl.Interface.Services;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Follows the power state of the displays; stand-in for the display connections, with no display to follow
    /// </summary>
    internal sealed class DisplayPowerStateService : IDisplayPowerStateService, IDisplayControlAwaitableOperationsService
    {
    }
}
