using static DesktopServer.Core.Services.FirewallService;

namespace DesktopServer.Core.Services.Interfaces
{
    public interface IFirewallService
    {
        bool OpenPort(Ports portType, Location location, int port, string name, string id, bool isUdp, bool isOutbound);

        void AddHttpUrlAcl(ushort port);

        bool OpenVisionStreamingPort(int inputNumber, ushort port);
    }
}
