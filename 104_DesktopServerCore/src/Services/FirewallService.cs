using DesktopServer.Core.Services.Interfaces;
using Administration.Service.Wcf.Interface.Dto;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Opens the firewall ports the desktop server needs, through the administration service
    /// </summary>
    public class FirewallService : IFirewallService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IAdministrationServiceClient administrationServiceClient;

        public FirewallService(IAdministrationServiceClient administrationServiceClient)
        {
            this.administrationServiceClient = administrationServiceClient;
        }

        public enum Ports
        {
            HTTP,
            Custom,
            VisionStreaming
        }

        public enum Location
        {
            LAN,
            Incoming
        }

        public bool OpenPort(Ports portType, Location location, int port, string name, string id, bool isUdp, bool isOutbound)
        {
            var firewall = new FirewallDto
            {
                Port = port,
                PortType = portType.ToString(),
                Name = string.IsNullOrEmpty(name) ? $"{portType} {port}" : name,
                Id = string.IsNullOrEmpty(id) ? $"{portType}-{location}-{port}" : id,
                Path = location.ToString(),
                IsUdp = isUdp,
                IsOutbound = isOutbound
            };

            Logger.Info($"Opening firewall port {port} ({firewall.Name})");
            return administrationServiceClient.Service.FirewallOpenPort(firewall);
        }

        public void AddHttpUrlAcl(ushort port)
        {
            administrationServiceClient.Service.HttpUrlAclAdd(port);
        }

        public bool OpenVisionStreamingPort(int inputNumber, ushort port)
        {
            string name = $"Vision Streaming #{inputNumber + 1}";
            return OpenPort(Ports.VisionStreaming, Location.Incoming, port, name, $"VisionStreaming-{inputNumber}", false, false)
                   && OpenPort(Ports.VisionStreaming, Location.Incoming, port, name, $"VisionStreaming-{inputNumber}-UDP", true, false);
        }
    }
}
