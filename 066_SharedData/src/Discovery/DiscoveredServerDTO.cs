/*
 * Plain holder for a discovered server's name, application version and port.
 */
namespace Shared.Data.Discovery {
    public class DiscoveredServerDto {
        public string ServerApplicationVersion { get; set; }
        public string ServerName { get; set; }
        public ushort ServerPort { get; set; }
    }
}
