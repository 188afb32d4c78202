/*
 * Reads the local machine's DNS domain name afresh on every property access.
 */
using System.Net.NetworkInformation;

namespace Core.Utility.Network
{
    public class DnsDomainNameWrapper : IDnsDomainNameWrapper
    {
        public string DomainName => IPGlobalProperties.GetIPGlobalProperties().DomainName;
    }
}
