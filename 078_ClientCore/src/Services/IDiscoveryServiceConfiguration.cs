/*
 * Exposes auto-discovery settings: an on/off switch, a polling interval in milliseconds, and a
 * server keep-alive period in seconds.
 */
namespace Client.Core.Services
{
    public interface IDiscoveryServiceConfiguration
    {
        bool AutoDiscoveryEnabled { get; }

        int AutoDiscoveryIntervalInMs { get; }

        int AutoDiscoveryServerKeepAlivePeriodInSeconds { get; }

        void Initialise();
    }
}
