/*
 * Source holding a host address, port and password.
 */
namespace Shared.Data.Models.Sources
{
    public class VncSource : SourceBase
    {
        public string HostAddress { get; set; }
        public ushort Port { get; set; }
        public string Password { get; set; }
    }
}
