/*
 * Internal SignalR payload; ForceTopologyChange stays false unless the sender sets it.
 */
namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class ConfigReloadRequiredDto
    {
        public bool ForceTopologyChange { get; set; } = false;
    }
}
