using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Core.Utility.Services
{
    public interface IPingService
    {
        /// <summary>
        /// Ping TCP Port of destination hostname
        /// </summary>
        /// <param name="remoteAddress">destination hostname</param>
        /// <param name="portNumber">destination port</param>
        /// <returns>Ping result success or fail</returns>
        Task<bool> PingServerAsync(string remoteAddress, int portNumber);
    }
}
