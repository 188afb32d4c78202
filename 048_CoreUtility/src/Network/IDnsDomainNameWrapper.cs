/*
 * Exposes a DNS domain name as a read-only string.
 */
namespace Core.Utility.Network
{
    public interface IDnsDomainNameWrapper
    {
        string DomainName { get; }
    }
}
