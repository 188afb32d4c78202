/*
 * Reads the machine's domain name, host name and IP address through injected DNS wrappers,
 * limiting how long a slow lookup can hold up the caller. Each method starts its lookup through
 * the task abstraction, then waits for whichever finishes first: the lookup or a five-second
 * delay. The captured local starts as an empty string and is returned as it stands at that moment,
 * so a lookup that has not assigned its value by then yields an empty string.
 */
namespace Core.Utility.Network
{
    using System;
    using System.Threading.Tasks;
    using Core.Utility.Abstractions;

    public class SafeDnsNameReaderService : ISafeDnsNameReaderService
    {
        /// <summary>
        /// The wait limit applies separately to each call, so reading all three values can take up
        /// to fifteen seconds.
        /// </summary>
        private const int TimeoutInSeconds = 5;
        private readonly IDnsDomainNameWrapper dnsDomainNameWrapper;
        private readonly IDnsHostNameWrapper dnsHostNameWrapper;
        private readonly IDnsIpAddressWrapper dnsIpAddressWrapper;
        private readonly ITaskAbstraction taskAbstraction;

        public SafeDnsNameReaderService(
            IDnsDomainNameWrapper dnsDomainNameWrapper,
            IDnsHostNameWrapper dnsHostNameWrapper,
            IDnsIpAddressWrapper dnsIpAddressWrapper,
            ITaskAbstraction taskAbstraction)
        {
            this.dnsDomainNameWrapper = dnsDomainNameWrapper;
            this.dnsHostNameWrapper = dnsHostNameWrapper;
            this.dnsIpAddressWrapper = dnsIpAddressWrapper;
            this.taskAbstraction = taskAbstraction;
        }

        public async Task<string> GetDomainNameOrDefaultAsync()
        {
            var domainName = string.Empty;
            // The lambda writes into the captured local, which is how the lookup result reaches
            // the return statement without awaiting the task's value.
            var task = this.taskAbstraction.Run(() => domainName = this.dnsDomainNameWrapper.DomainName);

            // The task returned by WhenAny is discarded, and only the captured variable decides
            // the result. A lookup still running when the delay wins keeps going after this method
            // returns.
            await this.taskAbstraction.WhenAny(task.Task, Task.Delay(TimeSpan.FromSeconds(TimeoutInSeconds)));

            return domainName;
        }

        public async Task<string> GetHostNameOrDefaultAsync()
        {
            var hostName = string.Empty;
            var task = this.taskAbstraction.Run(() => hostName = this.dnsHostNameWrapper.HostName);

            // Same pattern as the domain-name read: waits for whichever ends first, the host-name
            // lookup or the five-second delay.
            await this.taskAbstraction.WhenAny(task.Task, Task.Delay(TimeSpan.FromSeconds(TimeoutInSeconds)));

            return hostName;
        }

        public async Task<string> GetIpAddressOrDefaultAsync()
        {
            var ipAddress = string.Empty;
            var task = this.taskAbstraction.Run(() => ipAddress = this.dnsIpAddressWrapper.IpAddress);

            // Same pattern again: an IP address not yet assigned when the delay completes is
            // reported as an empty string.
            await this.taskAbstraction.WhenAny(task.Task, Task.Delay(TimeSpan.FromSeconds(TimeoutInSeconds)));

            return ipAddress;
        }
    }
}
