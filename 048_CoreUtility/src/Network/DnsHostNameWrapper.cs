/*
 * Returns the local machine's host name, queried again on every read.
 */
using System.Net;

using Core.Utility.Interfaces;

namespace Core.Utility.Network
{
    public class DnsHostNameWrapper : IDnsHostNameWrapper
    {
        public string HostName => Dns.GetHostName();
    }
}
