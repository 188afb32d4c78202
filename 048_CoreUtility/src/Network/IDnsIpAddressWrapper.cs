/*
 * Exposes an IP address as a read-only string.
 */
namespace Core.Utility.Network
{
    public interface IDnsIpAddressWrapper
    {
        string IpAddress { get; }
    }
}
