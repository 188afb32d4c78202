/*
 * Reads the server discovery settings from configuration once and exposes them through read-only
 * getters, each of which throws InvalidOperationException until Initialise has run. The interval
 * is read in seconds, floored at 10 and stored in milliseconds; the keep-alive period is floored
 * at 300 seconds and kept in seconds.
 */
namespace Client.Core.Services
{
    using System;
    using global::Core.Utility.Interfaces;

    public class DiscoveryServiceConfiguration : IDiscoveryServiceConfiguration
    {
        /// <summary>
        /// Seconds; also the default and the fallback for unparsable text.
        /// </summary>
        private const int MinimumAutoDiscoveryInterval = 10;
        /// <summary>
        /// Seconds; used the same way for the keep-alive period.
        /// </summary>
        private const int MinimumAutoDiscoveryServerKeepAlivePeriodInSeconds = 300;

        private readonly IConfig config;

        private bool autoDiscoveryEnabled;
        /// <summary>
        /// Holds seconds until it is multiplied by 1000 at the end of reading.
        /// </summary>
        private int autoDiscoveryIntervalInMs;
        private int autoDiscoveryServerKeepAlivePeriod;
        private bool initialised;

        public DiscoveryServiceConfiguration(IConfig config)
        {
            this.config = config;
        }

        public bool AutoDiscoveryEnabled
        {
            get
            {
                if (!this.initialised)
                {
                    throw new InvalidOperationException("Not initialised");
                }

                return this.autoDiscoveryEnabled;
            }
        }

        public int AutoDiscoveryIntervalInMs
        {
            get
            {
                if (!this.initialised)
                {
                    throw new InvalidOperationException("Not initialised");
                }

                return this.autoDiscoveryIntervalInMs;
            }
        }

        public int AutoDiscoveryServerKeepAlivePeriodInSeconds
        {
            get
            {
                if (!this.initialised)
                {
                    throw new InvalidOperationException("Not initialised");
                }

                return this.autoDiscoveryServerKeepAlivePeriod;
            }
        }

        public void Initialise()
        {
            // Concurrent callers read configuration once; later calls return immediately.
            lock (this)
            {
                if (this.initialised)
                {
                    return;
                }

                this.ReadAutoDiscoveryConfiguration();

                // Set last, so if reading throws the object stays uninitialised and a later call
                // retries.
                this.initialised = true;
            }
        }

        private void ReadAutoDiscoveryConfiguration()
        {
            this.autoDiscoveryEnabled = this.config.SafeGetSetting("ServerDiscovery", "AutoDiscoveryEnabled", true);

            var intervalFromConfig = this.config.SafeGetSetting("ServerDiscovery", "AutoDiscoveryIntervalInSecond", MinimumAutoDiscoveryInterval.ToString());

            var serverKeepAlivePeriodFromConfig = this.config.SafeGetSetting("ServerDiscovery", "AutoDiscoveryServerKeepAlivePeriodInSeconds", MinimumAutoDiscoveryServerKeepAlivePeriodInSeconds.ToString());

            // TryParse writes the seconds straight into the field; text such as "abc" falls back
            // to 10.
            if (!int.TryParse(intervalFromConfig, out this.autoDiscoveryIntervalInMs))
            {
                this.autoDiscoveryIntervalInMs = MinimumAutoDiscoveryInterval;
            }

            // Example: "3" is raised to 10 and then stored below as 10000 ms; "30" becomes 30000.
            if (this.autoDiscoveryIntervalInMs < MinimumAutoDiscoveryInterval)
            {
                this.autoDiscoveryIntervalInMs = MinimumAutoDiscoveryInterval;
            }

            this.autoDiscoveryIntervalInMs *= 1000;

            if (!int.TryParse(serverKeepAlivePeriodFromConfig, out this.autoDiscoveryServerKeepAlivePeriod))
            {
                this.autoDiscoveryServerKeepAlivePeriod = MinimumAutoDiscoveryServerKeepAlivePeriodInSeconds;
            }

            // Example: "60" becomes 300, while "600" is kept.
            if (this.autoDiscoveryServerKeepAlivePeriod < MinimumAutoDiscoveryServerKeepAlivePeriodInSeconds)
            {
                this.autoDiscoveryServerKeepAlivePeriod = MinimumAutoDiscoveryServerKeepAlivePeriodInSeconds;
            }
        }
    }
}
