/*
 * Finds servers over UDP WS-Discovery and listens for their online and offline announcements,
 * turning each usable endpoint into a DiscoveredServer for a callback the caller supplies.
 * Initialize must run first: it builds the find criteria and opens the announcement host, and
 * Shutdown closes that host so Initialize may run again. BeginDiscovery allows one find at a time
 * and tags it with a fresh Guid. AbortDiscovery or the matching FindCompleted event clears the
 * in-progress flag. Find results and announcements both go through
 * ProcessEndpointDiscoveryMetaData, and one lock guards the flags, the tag and the callback.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Client.Core.Interface.Factories;
using Client.Core.Interface.Models;
using DesktopServer.Core.Interface.Discovery;
using Diagnostics.Logging;
using Shared.Data.Discovery;

namespace Client.Shell.Services
{
    public class DiscoveryHelper : IDiscoveryHelper
    {
        private readonly IConfig config;
        private readonly IXmlSerialization xmlSerialization;
        private readonly DiscoveryClient discoveryClient;
        private readonly IDiscoveredServerFactory discoveredServerFactory;

        /// <summary>
        /// Guards initialised, discoveryInProgress, userState and discoveredServerCallback, and is
        /// also held while the callback runs.
        /// </summary>
        private readonly object synchronisationObject = new object();

        private FindCriteria findCriteria;
        private Action<DiscoveredServer> discoveredServerCallback;
        private bool discoveryInProgress;
        private bool initialised;

        /// <summary>
        /// Tag of the current find. Events carrying any other tag belong to an earlier find that
        /// was cancelled or has finished, and are ignored.
        /// </summary>
        private Guid userState;
        
        private ServiceHost announcementServiceHost;

        public DiscoveryHelper(
            IConfig clientConfig,
            IXmlSerialization xmlSerialization,
            IDiscoveredServerFactory discoveredServerFactory)
        {
            config = clientConfig;
            this.xmlSerialization = xmlSerialization;
            this.discoveredServerFactory = discoveredServerFactory;

            var discoveryEndpoint = new UdpDiscoveryEndpoint();
            // Added to the discovery client endpoint so that replies with mustUnderstand headers
            // the client does not process are not rejected.
            discoveryEndpoint.Behaviors.Add(new DoNotValidateMustUnderstandBehavior());
            discoveryClient = new DiscoveryClient(discoveryEndpoint);

            // Each progress event starts an async void lambda, so the discovery client does not
            // wait for server creation before raising its next event.
            discoveryClient.FindProgressChanged += async (s, e) =>
                await DiscoveryClient_FindProgressChanged(s, e);

            discoveryClient.FindCompleted += DiscoveryClient_FindCompleted;

            discoveryInProgress = false;
        }

        public void Shutdown()
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    // Calling Shutdown twice, or before Initialize, throws here.
                    throw new NotInitialisedException();
                }

                announcementServiceHost.Close();
                announcementServiceHost = null;
                initialised = false;
            }
        }

        public void Initialize(Type serviceContractType, int autoDiscoveryInterval)
        {
            ValueGuard.ThrowIfNull(serviceContractType, nameof(serviceContractType));

            lock (synchronisationObject)
            {
                if (initialised)
                {
                    throw new AlreadyInitialisedException();
                }

                // The find runs 1 s shorter than the auto-discovery interval but never under 500
                // ms. An interval of 5000 gives 4000 ms; an interval of 1200 gives 500 ms.
                var duration = TimeSpan.FromMilliseconds(Math.Max(500, autoDiscoveryInterval - 1000));
                findCriteria = new FindCriteria(serviceContractType)
                {
                    Duration = duration
                };

                // The scope limits finds to services that advertise it; the setting, when present,
                // replaces the built-in default.
                string serviceSearchScopeUri = config.SafeGetSetting<string>("ServerDiscovery", "ServiceSearchScope",
                    "http://discovery.example/wallcontroldotnet");
                findCriteria.Scopes.Add(new Uri(serviceSearchScopeUri));

                var announcingService = new AnnouncementService();
                announcingService.OnlineAnnouncementReceived += async (s, e) =>
                    await OnOnlineEvent(s, e);
                announcingService.OfflineAnnouncementReceived += async (s, e) =>
                    await OnOfflineEvent(s, e);

                // Announcements are received for as long as this host is open, independent of
                // BeginDiscovery. Until a callback has been set, the null-conditional invoke drops
                // them.
                announcementServiceHost = new ServiceHost(announcingService);
                announcementServiceHost.AddServiceEndpoint(new UdpAnnouncementEndpoint());
                announcementServiceHost.Open();
                initialised = true;
            }
        }

        public void BeginDiscovery(Action<DiscoveredServer> serverCallback)
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    throw new NotInitialisedException();
                }

                ValueGuard.ThrowIfNull(serverCallback, nameof(serverCallback));

                // Only one find may run at a time; callers stop the current one first with
                // AbortDiscovery.
                if (discoveryInProgress)
                {
                    throw new InvalidOperationException();
                }

                discoveredServerCallback = serverCallback;
                discoveryInProgress = true;

                // A new tag for each find lets the event handlers tell this find's results apart
                // from those of a cancelled find.
                userState = Guid.NewGuid();
                discoveryClient.FindAsync(findCriteria, userState);
            }
        }

        public void AbortDiscovery()
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    throw new NotInitialisedException();
                }

                if (discoveryInProgress == false)
                {
                    // If no discovery is in progress, we have finished.
                    return;
                }

                try
                {
                    // If we try to cancel when the discovery has already finished, we'll get throw an exception, which is fine.
                    discoveryClient.CancelAsync(userState);
                }
                catch (InvalidOperationException)
                {
                    // Do nothing now
                }

                // The flag is cleared here, not only in FindCompleted, so BeginDiscovery can start
                // a new find straight away. A late FindCompleted from the cancelled find is then
                // ignored because its tag no longer matches.
                discoveryInProgress = false;
            }
        }

        private async Task DiscoveryClient_FindProgressChanged(object sender,
            FindProgressChangedEventArgs e)
        {
            // This serverCallback is unique per find operation.
            if (e.UserState.Equals(userState) == false)
            {
                return;
            }

            EndpointDiscoveryMetadata endPoint = e.EndpointDiscoveryMetadata;

            await ProcessEndpointDiscoveryMetaData(endPoint);
        }

        private async Task ProcessEndpointDiscoveryMetaData(EndpointDiscoveryMetadata endPoint, bool setOfflineFlag = false)
        {
            // Each of the following stops processing and never reaches the callback: metadata with
            // no address or host, no DiscoveredServerDto extension, XML that does not deserialize,
            // or a null server from the factory.
            if (endPoint?.Address?.Uri.Host == null)
            {
                return;
            }

            var discoveredInfo = endPoint.Extensions.FirstOrDefault(x => x.Name == "DiscoveredServerDto");
            if (discoveredInfo == null)
            {
                return;
            }

            if (!xmlSerialization.TryDeserialize(discoveredInfo.ToString(), out DiscoveredServerDto discoveredServer))
            {
                return;
            }

            // The host comes from the endpoint address; the port and application version come from
            // the extension the server published.
            DiscoveredServer server = await discoveredServerFactory.CreateDiscoveredServer(endPoint.Address.Uri.Host,
                discoveredServer.ServerPort,
                discoveredServer.ServerApplicationVersion);

            if (server == null)
            {
                return;
            }

            // Offline announcements pass true, so the callback receives the same kind of server
            // object marked offline rather than a separate removal.
            server.IsOffline = setOfflineFlag;
            
            lock (synchronisationObject)
            {
                // Invoked under the lock so BeginDiscovery cannot replace the callback while it
                // runs. An async lambda callback only holds the lock up to its first await that
                // does not complete at once.
                discoveredServerCallback?.Invoke(server);
            }
        }

        private void DiscoveryClient_FindCompleted(object sender,
            FindCompletedEventArgs e)
        {
            lock (synchronisationObject)
            {
                // This serverCallback is unique per find operation.
                if (e.UserState.Equals(userState) == false)
                {
                    return;
                }

                // Only the current find's completion clears the flag.
                discoveryInProgress = false;
            }
        }

        private async Task OnOnlineEvent(object sender, AnnouncementEventArgs e)
        {
            var endPoint = e.EndpointDiscoveryMetadata;
            await ProcessEndpointDiscoveryMetaData(endPoint);
        }

        private async Task OnOfflineEvent(object sender, AnnouncementEventArgs e)
        {
            var endPoint = e.EndpointDiscoveryMetadata;
            await ProcessEndpointDiscoveryMetaData(endPoint, true);
        }
    }

    /// <summary>
    /// Endpoint behaviour that only acts on the client side, where it turns off mustUnderstand
    /// header validation; the other three members do nothing.
    /// </summary>
    public class DoNotValidateMustUnderstandBehavior : IEndpointBehavior
    {
        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.ValidateMustUnderstand = false;
        }
    }
}
