/*
 * Exposes a DNS host name as a read-only string.
 */
namespace Core.Utility.Network
{
    public interface IDnsHostNameWrapper
    {
        string HostName { get; }
    }
}
