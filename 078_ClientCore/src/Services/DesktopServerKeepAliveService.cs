/*
 * Reports whether a desktop server answers at a host and port by building connection information,
 * getting a client from the factory and making one OEM request.
 */
namespace Client.Core.Services
{
    using System.Threading.Tasks;
    using Client.Core.Interface.Models;
    using Client.Core.Interface.Services;
    using Client.ServiceReference.Exceptions;
    using Client.ServiceReference.Factory;
    using global::Core.Utility;

    public class DesktopServerKeepAliveService : IDesktopServerKeepAliveService
    {
        private readonly IDesktopServerClientFactory desktopServerClientFactory;

        public DesktopServerKeepAliveService(IDesktopServerClientFactory desktopServerClientFactory)
        {
            this.desktopServerClientFactory = desktopServerClientFactory;
        }

        /// <summary>
        /// Send request to server to get Oem, if an exception returned then return false.
        /// </summary>
        /// <returns>Server is alive</returns>
        public async Task<bool> IsServerAlive(string hostName, int port)
        {
            ValueGuard.ThrowIfNull(hostName, nameof(hostName));
            ValueGuard.ThrowIfLessThanOrEqualTo(port, 0, nameof(port));

            // The ushort cast does not check range, so port 70000 becomes 4464.
            var connectionInformation = new ServerConnectionInformation
            {
                ServerAddress = hostName,
                ServerPort = (ushort)port,
            };

            var client = this.desktopServerClientFactory.GetDesktopServerClient(connectionInformation);
            // No client from the factory counts as an unreachable server.
            if (client == null)
            {
                return false;
            }

            try
            {
                // The result is discarded; the test is only whether the call completes.
                await client.GetOemAsync(true);

                return true;
            }
            catch (DesktopServerServiceException)
            {
                // Only DesktopServerServiceException means false; other exceptions from the
                // request reach the caller.
                return false;
            }
        }
    }
}
