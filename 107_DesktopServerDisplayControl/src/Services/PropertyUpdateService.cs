using DesktopServer.DisplayControl.Interface.Services;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Sends property changes to the displays; stand-in for the display connections, with no display to update
    /// </summary>
    internal sealed class PropertyUpdateService : IPropertyUpdateService, IDisplayControlAwaitableOperationsService
    {
    }
}
