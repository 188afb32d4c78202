using DesktopServer.Core.Models;

namespace DesktopServer.Core.Services
{
    public interface IPortAllocationService
    {
        PortAllocationSet RequestPorts(PortAllocationSet portAllocationSet);
    }
}
