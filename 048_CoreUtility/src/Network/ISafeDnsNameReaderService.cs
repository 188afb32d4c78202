/*
 * Asynchronously gets the domain name, host name and IP address, each as a Task of string.
 */
using System.Threading.Tasks;

namespace Core.Utility.Network
{
    public interface ISafeDnsNameReaderService
    {
        Task<string> GetDomainNameOrDefaultAsync();
        Task<string> GetHostNameOrDefaultAsync();
        Task<string> GetIpAddressOrDefaultAsync();
    }
}
