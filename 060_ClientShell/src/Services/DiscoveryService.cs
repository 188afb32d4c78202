/*
 * Runs automatic server discovery for the client when configuration enables it, and passes on only
 * servers whose OEM name matches this build's branding. Initialise reads the configuration and the
 * OEM name. If discovery is enabled, it then subscribes to server cache clears, initialises the
 * helper and starts a first discovery. Each refresh, at start or after the cache is cleared,
 * aborts any running find and begins a new one. Matching results go to the connection management
 * service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Shared.Branding.Infrastructure;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Core.Services;
using DesktopServer.Core.Interface.Discovery;
using Diagnostics.Logging;
using Client.Core.Interface.Factories;

namespace Client.Shell.Services
{
    public class DiscoveryService : IDiscoveryService
    {
        /// <summary>
        /// Used only by RefreshDiscovery, so two refreshes never overlap.
        /// </summary>
        private readonly object synchronisationObject = new object();

        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IDiscoveryHelper discoveryHelper;
        private readonly IServerConnectionManagementService serverConnectionManagementService;
        private readonly IDiscoveryServiceConfiguration discoveryServiceConfiguration;
        private readonly IDiscoveredServerFactory discoveredServerFactory;

        /// <summary>
        /// Stays false when auto-discovery is disabled, so Shutdown then leaves the helper alone,
        /// since it was never initialised.
        /// </summary>
        private bool isInitialised;
        private string oemName;
                
        public DiscoveryService(
            IBrandingBootstrapper brandingBootstrapper,
            IDiscoveryHelper discoveryHelper,
            IDiscoveryServiceConfiguration discoveryServiceConfiguration,
            IServerConnectionManagementService serverConnectionManagementService,
            IDiscoveredServerFactory discoveredServerFactory)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.discoveryHelper = discoveryHelper;
            this.discoveryServiceConfiguration = discoveryServiceConfiguration;
            this.serverConnectionManagementService = serverConnectionManagementService;
            this.discoveredServerFactory = discoveredServerFactory;
        }

        public void Shutdown()
        {
            if (!isInitialised)
            {
                return;
            }

            discoveryHelper.Shutdown();
        }

        public void Initialise()
        {
            discoveryServiceConfiguration.Initialise();

            // Read even when discovery is disabled, so a missing OEM_NAME entry makes Initialise
            // throw in every case.
            oemName = GetOemName();

            if (!discoveryServiceConfiguration.AutoDiscoveryEnabled)
            {
                NativeDiagnostics.Log("AutoDiscovery: Status - DISABLED");
                return;
            }

            // Subscribed before the first refresh. Each time the server cache is cleared, a fresh
            // find starts so servers are discovered again.
            serverConnectionManagementService.ServerCacheCleared += ServerConnectionManagementService_ServerCacheCleared;
            discoveryHelper.Initialize(typeof(IWallControlDesktopDiscoveryService), discoveryServiceConfiguration.AutoDiscoveryIntervalInMs);
            isInitialised = true;

            NativeDiagnostics.Log(string.Format("AutoDiscovery: Status - Enabled, Discovery Interval: {0} in seconds",
                discoveryServiceConfiguration.AutoDiscoveryIntervalInMs));

            RefreshDiscovery();
        }

        private void RefreshDiscovery()
        {
            // aborting the discovery method because we don't rely on the event queue as such, plus a duration
            // of 9 seconds will stall future timer event discoveries
            var lockTaken = false;

            try
            {

                // Non-blocking: if another thread is already refreshing, this call returns without
                // doing anything instead of queueing a second find.
                Monitor.TryEnter(synchronisationObject, ref lockTaken);
                if (!lockTaken)
                {
                    return;
                }

                // Abort does nothing when no find is running and clears the helper's in-progress
                // flag otherwise, so the following BeginDiscovery does not throw.
                discoveryHelper.AbortDiscovery();
                // The async lambda is converted to an Action, so the helper's callback returns at
                // the first await that is still pending.
                discoveryHelper.BeginDiscovery(async d =>
                    await DiscoveryCallBackAsync(d));
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(synchronisationObject);
                }
            }

        }

        private void ServerConnectionManagementService_ServerCacheCleared(object sender, ServerCacheClearedEventArgs e)
        {
            RefreshDiscovery();
        }

        private async Task DiscoveryCallBackAsync(DiscoveredServer discoveredServer)
        {
            if (!DoesServerOemMatch(discoveredServer.OemDiscoveryInformation))
            {
                return;
            }

            await serverConnectionManagementService.ProcessDiscoveredServerAsync(discoveredServer);
        }

        private bool DoesServerOemMatch(OemDiscoveryInformation oemInfo)
        {
            // A server without a valid OEM name is never passed on; otherwise its name must equal
            // this client's OEM name.
            if (!oemInfo.ValidOemNameDetected)
            {
                return false;
            }

            return oemInfo.OemName.Equals(oemName);
        }

        private string GetOemName()
        {
            if (brandingBootstrapper.OEMStrings.ContainsKey("OEM_NAME"))
            {
                return brandingBootstrapper.OEMStrings["OEM_NAME"];
            }

            // Reached only when the branding strings have no OEM_NAME entry.
            throw new ArgumentNullException(nameof(GetOemName));
        }
    }
}
