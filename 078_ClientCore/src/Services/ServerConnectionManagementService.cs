/*
 * Keeps the client's list of desktop servers and their walls. At start-up it merges a cache read
 * from user settings with servers added by hand or found by auto-discovery, and it writes the list
 * back to user settings after manual changes. Initialise loads the cache and, when auto-discovery
 * is enabled with a valid interval, starts a background loop. Each keep-alive period, or when
 * RefreshServerDiscovery signals it, that loop probes servers and passes fresh discovery results
 * to ProcessDiscoveredServerAsync. That method matches a result against known servers by name or
 * resolved host name, adds a new entry if none matches, then updates the server and reconciles its
 * walls. A one-slot semaphore serialises the async paths that change the list, a separate lock
 * guards saving, and changes to the observable collections go through the UI thread service.
 */
namespace Client.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using Client.Core.Interface.Enums;
    using Client.Core.Interface.Factories;
    using Client.Core.Interface.Models;
    using Client.Core.Interface.Services;
    using Client.Domain.Enums;
    using Client.Domain.Models;
    using global::Core.Infrastructure.Internals;
    using global::Core.Language.Interface.Language;
    using global::Core.Utility;
    using global::Core.Utility.Abstractions;
    using global::Core.Utility.Extensions;
    using global::Core.Utility.Interfaces;
    using global::Core.Utility.Models;
    using static global::Core.Utility.XmlSerialization;
    using Diagnostics.Logging;

    /// <summary>
    /// 	Defines the <see cref="ServerConnectionManagementService" />.
    /// </summary>
    public class ServerConnectionManagementService : IServerConnectionManagementService
    {
        /// <summary>
        /// 	Defines the synchronisationSemaphore.
        /// </summary>
        private readonly SemaphoreSlim synchronisationSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// 	Synchronises the access to the Server Connection Model.
        /// </summary>
        private readonly object synchroniseServerConnectionModel = new object();

        /// <summary>
        /// 	Defines the refreshDiscoveryStateMonitor.
        /// </summary>
        private readonly AutoResetEvent refreshDiscoveryStateMonitor = new AutoResetEvent(true);
        /// <summary>
        /// Model whose ServerInformation collection is the one list of servers shared by every
        /// method here; entries are changed in place rather than replaced.
        /// </summary>
        private readonly IServerConnectionModel serverConnectionModel;
        private readonly ITranslate translate;
        private readonly IUserSettings userSettings;
        /// <summary>
        /// Alias of serverConnectionModel.ServerInformation taken in the constructor, so adding to
        /// it, as Initialise does, changes the model's list directly.
        /// </summary>
        private readonly ObservableCollection<ServerConnectionInformation> servers;
        private readonly IDiscoveryServiceConfiguration discoveryServiceConfiguration;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IDesktopServerKeepAliveService desktopServerKeepAliveService;
        private readonly IDiscoveredServerFactory discoveredServerFactory;
        private readonly IUriAbstraction uriAbstraction;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IHostEntryCacheService hostEntryCacheService;
        /// <summary>
        /// When the client or the server reports this version, IsVersionAMatch skips its
        /// comparison. DoesServerVersionSupportWebUi also accepts a server reporting it without
        /// parsing.
        /// </summary>
        private const string DebugVersionNumber = "1.0.0";
        /// <summary>
        /// Used for manually added servers, for address validation, and wherever a stored server
        /// port is zero or less.
        /// </summary>
        private const ushort DefaultServerPort = 19821;
        /// <summary>
        /// Holds the discovery interval as a TimeSpan. It is assigned only when
        /// SetupDiscoveryStateMonitorThread starts the loop, which uses it as the wait timeout and
        /// as the age after which a server is probed again.
        /// </summary>
        private TimeSpan discoveryStateKeepAlivePeriod;
        /// <summary>
        /// Set only when auto-discovery is enabled and the interval passes validation; otherwise it
        /// stays null and no periodic probing happens.
        /// </summary>
        private Thread discoveryStateMonitorThread;
        /// <summary>
        /// Filled by Initialise and used when naming new or updated default Blueprint walls; it is
        /// null until Initialise runs.
        /// </summary>
        private string translatedDefaultWallName;

        /// <summary>
        /// 	Initializes a new instance of the
        /// 	<see cref="ServerConnectionManagementService" />
        /// 	class.
        /// </summary>
        /// <param name="serverConnectionModel">
        /// 	The serverConnectionModel.
        /// </param>
        /// <param name="translate">
        /// 	The translate.
        /// </param>
        /// <param name="userSettings">
        /// 	The userSettings.
        /// </param>
        /// <param name="discoveryServiceConfiguration"></param>
        /// <param name="localNotificationService"></param>
        /// <param name="wpfUiThreadService"></param>
        /// <param name="desktopServerKeepAliveService"></param>
        /// <param name="discoveredServerFactory"></param>
        /// <param name="uriAbstraction"></param>
        /// <param name="hostEntryCacheService"></param>
        public ServerConnectionManagementService(IServerConnectionModel serverConnectionModel, ITranslate translate, IUserSettings userSettings, IDiscoveryServiceConfiguration discoveryServiceConfiguration,
                                                 ILocalNotificationService localNotificationService, IWpfUiThreadService wpfUiThreadService, IDesktopServerKeepAliveService desktopServerKeepAliveService,
                                                 IDiscoveredServerFactory discoveredServerFactory, IUriAbstraction uriAbstraction, IHostEntryCacheService hostEntryCacheService)
        {
            this.serverConnectionModel = serverConnectionModel;
            this.translate = translate;
            this.userSettings = userSettings;
            this.discoveryServiceConfiguration = discoveryServiceConfiguration;
            this.localNotificationService = localNotificationService;
            this.wpfUiThreadService = wpfUiThreadService;
            this.desktopServerKeepAliveService = desktopServerKeepAliveService;
            this.discoveredServerFactory = discoveredServerFactory;
            this.uriAbstraction = uriAbstraction;
            this.hostEntryCacheService = hostEntryCacheService;
            // servers and the public Servers wrapper both view the same model collection, so
            // anything added to the model later is visible through Servers without copying.
            servers = serverConnectionModel.ServerInformation;
            Servers = new ReadOnlyObservableCollection<ServerConnectionInformation>(servers);
        }

        /// <summary>
        /// 	Defines the ServerCacheCleared.
        /// </summary>
        public event EventHandler<ServerCacheClearedEventArgs> ServerCacheCleared;

        /// <summary>
        /// 	Gets the Servers.
        /// </summary>
        public ReadOnlyObservableCollection<ServerConnectionInformation> Servers { get; }

        /// <summary>
        /// 	The Initialise.
        /// </summary>
        public void Initialise()
        {
            // Must be set before the monitor thread starts, because discovery results processed on
            // that thread use it to rename the default Blueprint wall.
            translatedDefaultWallName = translate.Element(@"WallNameDefault", @"Blueprint", @"Blueprint");
            // Configuration is initialised before SetupDiscoveryStateMonitorThread reads
            // AutoDiscoveryEnabled and the keep-alive period from it.
            discoveryServiceConfiguration.Initialise();
            string xmlAddressCache = userSettings.Get<string>(UserSettingKeys.AddressCache);
            // The cached list is stored as XML under the AddressCache key. It is deserialised into
            // a separate model so its walls can be renamed before any entry reaches the shared
            // collection.
            ServerConnectionModel cachedServerConnectionModel = Methods.Deserialize<ServerConnectionModel>(xmlAddressCache);
            // Cached Blueprint walls carry whatever name was stored; renaming them here gives them
            // the current translation.
            SetupTranslationsForBlueprintWalls(cachedServerConnectionModel.ServerInformation);
            servers.AddRange(cachedServerConnectionModel.ServerInformation);
            // Started last, so the first pass of the loop already sees the cached servers in the
            // list.
            SetupDiscoveryStateMonitorThread();
        }

        /// <summary>
        /// 	The RemoveServerAsync.
        /// </summary>
        /// <param name="serverConnectionInformation">
        /// 	The serverConnectionInformation.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task" />.
        /// </returns>
        public async Task RemoveServerAsync(IServerConnectionInformation serverConnectionInformation)
        {
            // The semaphore makes removal wait for any discovery update or clear in progress, so
            // the list is not changed under them.
            await synchronisationSemaphore.WaitAsync();
            try
            {
                // A match needs both address and name to be equal, compared case-sensitively. If
                // nothing matches, the call returns without saving.
                ServerConnectionInformation serverRemovalCandidate =
                    serverConnectionModel.ServerInformation.FirstOrDefault(
                        s => s.ServerAddress == serverConnectionInformation.ServerAddress && s.ServerName == serverConnectionInformation.ServerName);
                if (serverRemovalCandidate == null)
                {
                    return;
                }

                serverConnectionModel.ServerInformation.Remove(serverRemovalCandidate);
                // Called while the semaphore is still held. Saving takes its own lock, so the
                // stored cache reflects the list right after this removal.
                SaveServersToUserSettings();
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// 	The AddManualServer.
        /// </summary>
        /// <param name="serverAddress">
        /// 	The serverAddress.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task" />.
        /// </returns>
        public async Task AddManualServer(string serverAddress)
        {
            // Null, empty or whitespace input throws, unlike the rejections below, which return
            // silently.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(serverAddress, nameof(serverAddress));

            // ValidateAddress shows an error notification for an invalid address. A duplicate is
            // dropped with no message; it is found by comparing lower-cased forms against every
            // stored address.
            if (!ValidateAddress(serverAddress)
                || serverConnectionModel.ServerInformation.FirstOrDefault(s => s.ServerAddress.ToLower().Equals(serverAddress.ToLower())) != null)
            {
                return;
            }

            // Only an IP literal is replaced by its resolved host name. For a typed host name the
            // call returns null, and the name is kept as entered.
            string hostname = await ConvertIpAddressToHostNameAsync(serverAddress);

            if (hostname != null)
            {
                serverAddress = hostname;
            }

            // Probes the server on the default port with an empty version string; a null result is
            // treated as no answer.
            DiscoveredServer discoveredServer = await discoveredServerFactory.CreateDiscoveredServer(serverAddress, DefaultServerPort, string.Empty);

            if (discoveredServer != null)
            {
                // A reply goes through the same path as auto-discovery, so the entry is matched or
                // added and its walls are filled in from the server.
                await ProcessDiscoveredServerAsync(discoveredServer);
            }
            else
            {
                // With no reply the server is still stored, using the address as its name and the
                // default port, so it stays in the list that the monitor loop probes.
                serverConnectionModel.ServerInformation.Add(
                    new ServerConnectionInformation
                    {
                        ServerAddress = serverAddress,
                        ServerName = serverAddress,
                        ServerPort = DefaultServerPort,
                        IsManuallyAddedOrLegacy = false,
                        TransportSecurityRequired = false,
                        IsWebUiSupported = true,
                        IsFavourited = false
                    });
            }

            // ProcessDiscoveredServerAsync does not save, so this single call persists the list
            // for both branches.
            SaveServersToUserSettings();
        }

        /// <summary>
        /// 	ProcessDiscoveredServerAsync.
        /// </summary>
        /// <param name="discoveredServer"></param>
        public async Task ProcessDiscoveredServerAsync(DiscoveredServer discoveredServer)
        {
            // Called before taking the semaphore, because FindOrAddServerAsync acquires and
            // releases the same semaphore itself. A one-slot SemaphoreSlim is not re-entrant, so
            // taking it first would make this call wait on itself.
            ServerConnectionInformation server = await FindOrAddServerAsync(discoveredServer);

            await synchronisationSemaphore.WaitAsync();

            try
            {
                // Marks the server as freshly seen; the new LastUpdated restarts the expiry timer
                // used by the monitor loop.
                server.State = ConnectionState.Normal;
                server.LastUpdated = DateTime.Now;
                server.IsManuallyAddedOrLegacy = false;

                server.IsVersionMatch = IsVersionAMatch(discoveredServer, out string versionStringComparison);
                server.VersionStringComparison = versionStringComparison;

                // The address is replaced by the name the server reports. An entry first stored
                // under another form of address takes on that name, and later matching and probing
                // use it.
                server.ServerAddress = discoveredServer.ServerName;
                server.ServerName = discoveredServer.ServerName;
                server.IsWebUiSupported = DoesServerVersionSupportWebUi(discoveredServer);

                // Port, diagnostic suite port and security flag are each assigned only when the
                // reported value differs from the stored one.
                if (server.ServerPort != discoveredServer.ServerPort)
                {
                    server.ServerPort = discoveredServer.ServerPort;
                }

                if (server.DiagnosticSuitePort != discoveredServer.DiagnosticSuitePort)
                {
                    server.DiagnosticSuitePort = discoveredServer.DiagnosticSuitePort;
                }

                if (server.TransportSecurityRequired != discoveredServer.SecurityRequired)
                {
                    server.TransportSecurityRequired = discoveredServer.SecurityRequired;
                }

                // The walls are copied on the UI thread, so the loops below work on a snapshot and
                // can add to or remove from the bound collection without enumerating it at the
                // same time.
                List<WallInformation> previouslyDiscoveredWalls = new List<WallInformation>();
                wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
                {
                    previouslyDiscoveredWalls = server.ConnectableWalls.ToList();
                });

                // An offline server keeps its walls but has them marked unknown. Returning here
                // still runs the finally block, so the semaphore is released.
                if (discoveredServer.IsOffline)
                {
                    SetServerAndWallStateToUnknown(server);
                    return;
                }

                foreach (DiscoveredWall discoveredWall in discoveredServer.Walls)
                {
                    // Walls are matched by WallId only, so a wall renamed on the server updates
                    // its existing entry instead of adding a second one.
                    WallInformation existingWall = previouslyDiscoveredWalls.FirstOrDefault(w => w.WallId == discoveredWall.WallId);

                    if (existingWall == null)
                    {
                        // New walls are built from the discovery data and added on the UI thread
                        // one at a time, each awaited before the next.
                        WallInformation wallInformation = GetWallInformationForDiscoveredWall(discoveredWall, discoveredServer);
                        await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() => { server.ConnectableWalls.Add(wallInformation); });
                        NativeDiagnostics.Log(
                            $@"AutoDiscovery: Added discovered wall, Server: {server.ServerName}, Wall ID: {discoveredWall.WallId}, WallName: {discoveredWall.WallName} , Wall Port: {discoveredWall.WallPort}, Diagnostic Suite Port: {server.DiagnosticSuitePort}");
                    }
                    else
                    {
                        // UpdateExistingWall only changes properties of the existing object, so no
                        // collection change is needed and it runs off the UI thread.
                        UpdateExistingWall(existingWall, discoveredWall, discoveredServer.SecurityRequired);
                    }
                }

                // A wall is removed when the server no longer lists its id, unless it is still
                // flagged manually added or legacy. Example: the snapshot holds walls A, B and a
                // flagged wall M, and the server now reports only A; B is removed and M stays.
                foreach (WallInformation deletedWall in previouslyDiscoveredWalls.Where(
                    x => !x.IsManuallyAddedOrLegacy && discoveredServer.Walls.All(w => w.WallId != x.WallId)))
                {
                    NativeDiagnostics.Log(
                        $@"AutoDiscovery: Removed deleted wall, Server: {server.ServerName}, Wall ID: {deletedWall.WallId}, WallName: {deletedWall.WallName} , Wall Port: {deletedWall.Port}");
                    await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() => { server.ConnectableWalls.Remove(deletedWall); });
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// 	The ClearAllServersAsync.
        /// </summary>
        /// <returns>
        /// 	The <see cref="Task" />.
        /// </returns>
        public async Task ClearAllServersAsync()
        {
            await synchronisationSemaphore.WaitAsync();
            try
            {
                // Only non-favourited servers are removed. The query is copied with ToList first,
                // because removing from the collection while enumerating it directly would throw.
                foreach (ServerConnectionInformation serverToRemove in serverConnectionModel.ServerInformation.Where(x => !x.IsFavourited).ToList())
                {
                    serverConnectionModel.ServerInformation.Remove(serverToRemove);
                }

                // Host entries are cleared as well, so later lookups resolve names again instead
                // of reusing cached results.
                await hostEntryCacheService.ClearCacheAsync();
                // Raised after the host cache is cleared and before the semaphore is released.
                ServerCacheCleared?.Invoke(this, new ServerCacheClearedEventArgs());
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// 	The RefreshServerDiscovery.
        /// </summary>
        public void RefreshServerDiscovery()
        {
            // Wakes the monitor loop at once. The wait then returns true, so that pass probes
            // every server whatever its age or state. If the loop is mid-pass, the event stays set
            // and the next wait returns immediately.
            refreshDiscoveryStateMonitor.Set();
            // Listeners get the same event as after ClearAllServersAsync, although no server is
            // removed here.
            ServerCacheCleared?.Invoke(this, new ServerCacheClearedEventArgs());
        }

        /// <summary>
        /// 	The SaveServersToUserSettings.
        /// </summary>
        public void SaveServersToUserSettings()
        {
            // A plain lock instead of the semaphore, because this runs both from RemoveServerAsync
            // while the semaphore is held and from AddManualServer without it. The lock keeps two
            // saves from building copies concurrently.
            lock (synchroniseServerConnectionModel)
            {
                ServerConnectionModel savecopy = new ServerConnectionModel();
                // Entries whose address is the literal Offline are left out of the saved copy.
                savecopy.ServerInformation.AddRange(serverConnectionModel.ServerInformation
                                                                         .Where(connection => connection.ServerAddress != @"Offline").ToList());

                // Serialised into the same XML form that Initialise reads back with
                // Methods.Deserialize.
                string xmlAddressCache = Methods.Serialize(savecopy);

                try
                {
                    userSettings.Set(UserSettingKeys.AddressCache, xmlAddressCache);
                }
                catch (Exception e) when (e is IOException || e is ConfigurationErrorsException)
                {
                    // Only IO and configuration errors are logged and swallowed; any other
                    // exception from the settings write reaches the caller.
                    NativeDiagnostics.Log($@"Silently failed attempting to update the user.config -> Exception:{e}");
                }
            }
        }

        /// <summary>
        /// 	The ValidateAddress.
        /// </summary>
        /// <param name="serverAddress">
        /// 	The serverAddress.
        /// </param>
        /// <returns>
        /// 	The <see cref="bool" />.
        /// </returns>
        private bool ValidateAddress(string serverAddress)
        {
            // Any colon rejects the address, with a system notification telling the user that the
            // port belongs to the wall.
            if (serverAddress.Contains(@":"))
            {
                SystemNotificationInfo systemNotificationInfo = new SystemNotificationInfo
                {
                    HeaderId = @"0105",
                    HeaderDefaultText = @"Failed to Add Server",
                    BodyId = @"0106",
                    BodyDefaultText = "Formatting error, failed to add server.\nServer address should not contain a port number, port number should be assigned to the wall afterwards.",
                    Type = SystemNotificationType.Error
                };
                localNotificationService.Show(@"SystemNotifications", systemNotificationInfo);

                return false;
            }

            try
            {
                // Building a net.tcp URI with the default port checks that the address can serve
                // as a host. Only a format exception counts as invalid, and the parsed URI is
                // discarded.
                _ = new Uri($@"net.tcp://{serverAddress}:{DefaultServerPort}");
            }
            catch (UriFormatException)
            {
                SystemNotificationInfo systemNotificationInfo = new SystemNotificationInfo
                {
                    HeaderId = @"0105",
                    HeaderDefaultText = @"Failed to Add Server",
                    BodyId = @"0107",
                    BodyDefaultText = "Formatting error, failed to add server.\nServer address entered contains invalid characters.",
                    Type = SystemNotificationType.Error
                };
                localNotificationService.Show(@"SystemNotifications", systemNotificationInfo);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves through the host entry cache and returns the entry's HostName only when the
        /// input is an IPv4 or IPv6 literal. It returns null for a host name, for an address with
        /// no host entry, or when a caught exception occurs.
        /// </summary>
        private async Task<string> ConvertIpAddressToHostNameAsync(string address)
        {
            string fullyResolvedHostName = null;
            IPHostEntry ipHostEntry = await hostEntryCacheService.GetHostEntryAsync(address);

            if (ipHostEntry != null)
            {
                try
                {
                    // Any of the listed exceptions from the checks or from reading HostName is
                    // swallowed and leaves the result null.
                    if (uriAbstraction.CheckHostName(address) == UriHostNameType.IPv4 || uriAbstraction.CheckHostName(address) == UriHostNameType.IPv6)
                    {
                        fullyResolvedHostName = ipHostEntry.HostName;
                    }
                }
                catch (Exception e) when (e is SocketException || e is ArgumentNullException || e is ArgumentException)
                {
                    //ignored
                }
            }

            return fullyResolvedHostName;
        }

        /// <summary>
        /// Works like the IP-only variant but also accepts DNS names, so a short host name resolves
        /// to the full name in its host entry. Input classed as neither IP nor DNS returns null.
        /// Used to match discovered servers against stored ones.
        /// </summary>
        private async Task<string> ConvertIpAddressOrHostNameToHostNameAsync(string address)
        {
            string fullyResolvedHostName = null;
            IPHostEntry ipHostEntry = await hostEntryCacheService.GetHostEntryAsync(address);

            if (ipHostEntry != null)
            {
                try
                {
                    if (uriAbstraction.CheckHostName(address) == UriHostNameType.IPv4 || uriAbstraction.CheckHostName(address) == UriHostNameType.IPv6
                        || uriAbstraction.CheckHostName(address) == UriHostNameType.Dns)
                    {
                        fullyResolvedHostName = ipHostEntry.HostName;
                    }
                }
                catch (Exception e) when (e is SocketException || e is ArgumentNullException || e is ArgumentException)
                {
                    //ignored
                }
            }

            return fullyResolvedHostName;
        }

        /// <summary>
        /// 	The SetupDiscoveryStateMonitorThread.
        /// </summary>
        private void SetupDiscoveryStateMonitorThread()
        {
            const string threadName = @"Discovery State Monitor Thread";
            int discoveryIntervalInSeconds = discoveryServiceConfiguration.AutoDiscoveryServerKeepAlivePeriodInSeconds;
            // Auto-discovery stays off when it is disabled in configuration or when the interval
            // is zero, negative or fails IsDiscoveryIntervalValid. No thread is created then, and
            // the period stays at its default of zero.
            if (!discoveryServiceConfiguration.AutoDiscoveryEnabled || discoveryIntervalInSeconds <= 0 || !IsDiscoveryIntervalValid(discoveryIntervalInSeconds))
            {
                return;
            }

            DateTime minDate = DateTime.MinValue;
            // The interval becomes a TimeSpan by adding seconds to DateTime.MinValue and
            // subtracting it again; 30 seconds gives a span of 00:00:30.
            DateTime discoveryStateTargetDate = minDate.AddSeconds(discoveryIntervalInSeconds);
            discoveryStateKeepAlivePeriod = discoveryStateTargetDate.Subtract(minDate);

            // ThreadStart returns void, so this async lambda runs as async void. The background
            // thread executes the handler until its first await that does not finish
            // synchronously, and later passes continue on whichever thread resumes that await.
            // IsBackground lets the process exit while the loop is waiting.
            discoveryStateMonitorThread = new Thread(async () => await DiscoveryStateMonitorThreadHandler())
            {
                IsBackground = true,
                Name = threadName
            };
            discoveryStateMonitorThread.Start();
        }

        /// <summary>
        /// 	The SetupTranslationsForBlueprintWalls.
        /// </summary>
        /// <param name="serverInformation">
        /// 	The serverInformation.
        /// </param>
        private void SetupTranslationsForBlueprintWalls(IEnumerable<ServerConnectionInformation> serverInformation)
        {
            // Cached walls are renamed only when they are flagged as Blueprint walls and still
            // have the exact name Blueprint, so any other name is left alone.
            string translatedDefaultWall = translate.Element(@"WallNameDefault", @"Blueprint", @"Blueprint");
            foreach (WallInformation wall in serverInformation.SelectMany(s => s.ConnectableWalls))
            {
                if (wall.IsBlueprintwall && wall.WallName.Equals("Blueprint"))
                {
                    wall.WallName = translatedDefaultWall;
                }
            }
        }

        /// <summary>
        /// 	The IsDiscoveryIntervalValid.
        /// </summary>
        /// <param name="discoveryIntervalInSeconds">
        /// 	The discoveryIntervalInSeconds.
        /// </param>
        /// <returns>
        /// 	The <see cref="bool" />.
        /// </returns>
        private static bool IsDiscoveryIntervalValid(int discoveryIntervalInSeconds)
        {
            // Example: 30 passes, since 30 is at least 1 and 60 is far below the number of seconds
            // a TimeSpan can hold. Zero or negative values fail the first test.
            return discoveryIntervalInSeconds >= 1 && discoveryIntervalInSeconds * 2 < TimeSpan.MaxValue.TotalSeconds;
        }

        /// <summary>
        /// 	The FindOrAddServerAsync.
        /// </summary>
        /// <param name="discoveredServer">
        /// 	The discoveredServerVM.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task{ServerConnectionInformation}" />.
        /// </returns>
        private async Task<ServerConnectionInformation> FindOrAddServerAsync(DiscoveredServer discoveredServer)
        {
            // The name is resolved before taking the semaphore, so the lookup does not hold up
            // other list changes. If it cannot be resolved, the reported name is used as is.
            string possibleHostname = await ConvertIpAddressOrHostNameToHostNameAsync(discoveredServer.ServerName);
        
            string discoveredServerFullHostName = possibleHostname ?? discoveredServer.ServerName;

            await synchronisationSemaphore.WaitAsync();
            ServerConnectionInformation server = null;
            try
            {
                List<Task<ServerConnectionInformation>> findExistingServerTasks = new List<Task<ServerConnectionInformation>>();

                List<ServerConnectionInformation> allServers = new List<ServerConnectionInformation>();
                // Snapshot of the list taken on the UI thread, so the match tasks below read a
                // stable copy while the bound collection may change.
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() => { allServers = serverConnectionModel.ServerInformation.ToList(); });

                foreach (ServerConnectionInformation existingServer in allServers)
                {
                    // Each stored server is checked on its own task, because every check may
                    // resolve a host name; all the checks run at once.
                    Task<ServerConnectionInformation> task = Task.Run(async () =>
                    {
                        return await DoesExistingServerMatchDiscoveredServerAsync(existingServer, discoveredServer, discoveredServerFullHostName);
                    });

                    findExistingServerTasks.Add(task);
                }

                // WhenAll returns results in task-list order, so FirstOrDefault picks the earliest
                // matching server in the snapshot, not the first check to finish.
                ServerConnectionInformation[] matches = await Task.WhenAll(findExistingServerTasks.ToArray());
                server = matches.FirstOrDefault(m => m != null);

                if (server == null)
                {
                    // The add happens while the semaphore is still held. Because lookups are
                    // serialised, a second result for the same server sees the entry added by the
                    // first.
                    return await AddNewServerForDiscoveredServerAsync(discoveredServer);
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }

            return server;
        }

        /// <summary>
        /// 	The DoesExistingServerMatchDiscoveredServerAsync.
        /// </summary>
        /// <param name="existingServer">
        /// 	The existingServer.
        /// </param>
        /// <param name="discoveredServer">
        /// 	The discoveredServer.
        /// </param>
        /// <param name="discoveredServerFullHostName">
        /// 	The discoveredServerFullHostName.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task{ServerConnectionInformation}" />.
        /// </returns>
        private async Task<ServerConnectionInformation> DoesExistingServerMatchDiscoveredServerAsync(ServerConnectionInformation existingServer,
                                                                                                     DiscoveredServer discoveredServer,
                                                                                                     string discoveredServerFullHostName)
        {
            // The stored address is resolved on every check, so a stored IP or short name can
            // match a discovered server by its full host name.
            string resolvedHostname = await ConvertIpAddressOrHostNameToHostNameAsync(existingServer.ServerAddress);

            // There are three case-insensitive ways to match: the stored name equals the reported
            // name, the stored address equals the resolved discovered name, or the resolved stored
            // address equals it. Example: a stored IP literal whose host entry gives the same full
            // name the discovered server resolves to matches by the third test, even though names
            // and addresses differ.
            if (existingServer.ServerName.Equals(discoveredServer.ServerName, StringComparison.InvariantCultureIgnoreCase)
                || existingServer.ServerAddress.Equals(discoveredServerFullHostName, StringComparison.InvariantCultureIgnoreCase)
                || (resolvedHostname != null && resolvedHostname.Equals(discoveredServerFullHostName, StringComparison.InvariantCultureIgnoreCase)))
            {
                return existingServer;
            }

            // Null means no match; FindOrAddServerAsync filters these out.
            return null;
        }

        private void UpdateExistingWall(WallInformation existingWall, DiscoveredWall discoveredWall, bool securityRequired)
        {
            // Security, state, screens and timestamp are overwritten by every discovery. An
            // offline wall becomes Disconnected rather than being removed.
            existingWall.TransportSecurityRequired = securityRequired;

            existingWall.State = discoveredWall.IsOnline ? ConnectionState.Normal : ConnectionState.Disconnected;

            existingWall.WallPropertyImageViewModel.Screens = discoveredWall.Screens;
            // Clearing the flag means ProcessDiscoveredServerAsync will remove this wall if the
            // server later stops listing it.
            existingWall.IsManuallyAddedOrLegacy = false;
            existingWall.LastUpdated = DateTime.Now;

            // The translated default name is used only when the wall has the default Blueprint
            // wall id and is still called Blueprint; otherwise the server's name replaces the
            // stored one as sent.
            string wallName = discoveredWall.WallId.Equals(GuidGenerator.DefaultBlueprintWallId) && discoveredWall.WallName.Equals("Blueprint")
                                  ? translatedDefaultWallName
                                  : discoveredWall.WallName;

            existingWall.WallName = wallName;

            // The stored port is a string, so the numeric port is compared in its string form.
            if (existingWall.Port != discoveredWall.WallPort.ToString())
            {
                existingWall.Port = discoveredWall.WallPort.ToString();
            }
        }

        private bool IsVersionAMatch(DiscoveredServer discoveredServer, out string versionErrorText)
        {
            bool versionMatch = true;
            versionErrorText = string.Empty;

            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            string clientVersion = $@"{fileVersionInfo.FileMajorPart}.{fileVersionInfo.FileMinorPart}.{fileVersionInfo.FileBuildPart}";
            string serverVersion = discoveredServer.ServerApplicationVersion;

            // If either side reports DebugVersionNumber, the check is skipped and the versions
            // count as matching, with an empty message.
            if (!(clientVersion == DebugVersionNumber || serverVersion == DebugVersionNumber))
            {
                // An empty server version counts as a mismatch, and the message shows a translated
                // placeholder in its place. Otherwise the message shows both versions.
                if (serverVersion == string.Empty || clientVersion != serverVersion)
                {
                    string versionNum = serverVersion == string.Empty ? translate.Element(@"ConnectionTab", @"0031", @"UNKNOWN (pre-1.7.0)") : serverVersion;

                    versionErrorText = translate.Element(@"ConnectionTab", "0032", "Server Version {0} does not match Client Version {1}", versionNum, clientVersion);
                    versionMatch = false;
                }
            }

            return versionMatch;
        }

        private static bool DoesServerVersionSupportWebUi(DiscoveredServer discoveredServer)
        {
            string serverVersion = discoveredServer.ServerApplicationVersion;

            if (serverVersion == DebugVersionNumber)
            {
                return true;
            }

            if (ValueGuard.IsNullOrEmpty(serverVersion))
            {
                return false;
            }

            // Only the first two dot-separated parts are read. "1.9.0" gives true, "1.8.4" false
            // and "2.0.1" true; a non-numeric first or second part gives false.
            string[] versionNums = serverVersion.Split('.');

            return int.TryParse(versionNums[0], out int majorVersion) && int.TryParse(versionNums[1], out int minorVersion) && ((majorVersion == 1 && minorVersion >= 9) || majorVersion > 1);
        }

        /// <summary>
        /// 	The DiscoveryStateMonitorThreadHandler.
        /// </summary>
        private async Task DiscoveryStateMonitorThreadHandler()
        {
            while (true)
            {
                // Blocks for up to one keep-alive period. It returns true when the event was set,
                // which happens on the first pass because the event starts set, and false on
                // timeout. The auto-reset event clears itself as the wait returns.
                bool isServerRefresh = refreshDiscoveryStateMonitor.WaitOne(discoveryStateKeepAlivePeriod);
                // Host entries are refreshed before any probe, so the name lookups made during
                // this pass use refreshed entries.
                await hostEntryCacheService.RefreshCacheAsync();

                List<ServerConnectionInformation> allServers = new List<ServerConnectionInformation>();
                // Copy of the list taken on the UI thread, so servers added or removed during the
                // pass do not disturb the loop.
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() => { allServers = new List<ServerConnectionInformation>(servers); });

                List<Task> tasks = new List<Task>();

                foreach (ServerConnectionInformation server in allServers)
                {
                    tasks.Add(Task.Run(async () =>
                    {
                        // A server is probed when its last update is at least one period old, when
                        // its state is not Normal, or on a forced refresh; otherwise it is skipped
                        // this pass.
                        if (HasDiscoveryTimeExpired(server.LastUpdated) || server.State != ConnectionState.Normal || isServerRefresh)
                        {
                            // A reachable server only has its timestamp renewed. A full
                            // rediscovery runs only when the server or any of its walls is not
                            // Normal.
                            if (await IsServerConnectable(server))
                            {
                                server.LastUpdated = DateTime.Now;

                                if (server.State != ConnectionState.Normal || server.ConnectableWalls.Any(w => w.State != ConnectionState.Normal))
                                {
                                    // A stored port of zero or less falls back to the default, and
                                    // the stored version string is passed to the factory.
                                    DiscoveredServer discoveredServer = await discoveredServerFactory.CreateDiscoveredServer(
                                        server.ServerAddress,
                                        server.ServerPort > 0 ? server.ServerPort : DefaultServerPort,
                                        server.ServerApplicationVersion);
                                    if (discoveredServer == null)
                                    {
                                        // Returning ends only this server's task; the others in
                                        // the pass continue.
                                        SetServerAndWallStateToUnknown(server);
                                        return;
                                    }

                                    // The fresh result goes through the same find-or-add path as
                                    // other discoveries, which matches it back to an existing
                                    // entry by name or address.
                                    await ProcessDiscoveredServerAsync(discoveredServer);
                                }
                            }
                            else
                            {
                                SetServerAndWallStateToUnknown(server);
                            }
                        }
                    }));
                }

                // The next wait starts only after every server's task finishes, so passes never
                // overlap.
                await Task.WhenAll(tasks.ToArray());
            }
            // ReSharper disable once FunctionNeverReturns
        }

        private void SetServerAndWallStateToUnknown(ServerConnectionInformation server)
        {
            // The server is marked Disconnected and its discovered walls Unknown. Walls flagged
            // manually added or legacy keep their state.
            server.State = ConnectionState.Disconnected;

            foreach (WallInformation wall in server.ConnectableWalls.Where(w => !w.IsManuallyAddedOrLegacy))
            {
                wall.State = ConnectionState.Unknown;
            }
        }

        /// <summary>
        /// 	The IsServerConnectable.
        /// </summary>
        /// <param name="server">
        /// 	The server.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task{bool}" />.
        /// </returns>
        private async Task<bool> IsServerConnectable(ServerConnectionInformation server)
        {
            // The keep-alive service judges liveness at the stored address, using the default port
            // when no positive port is stored.
            return await desktopServerKeepAliveService.IsServerAlive(server.ServerAddress, server.ServerPort > 0 ? server.ServerPort : DefaultServerPort);
        }

        /// <summary>
        /// 	The HasDiscoveryTimeExpired.
        /// </summary>
        /// <param name="lastUpdated">
        /// 	The lastUpdated.
        /// </param>
        /// <returns>
        /// 	The <see cref="bool" />.
        /// </returns>
        private bool HasDiscoveryTimeExpired(DateTime lastUpdated)
        {
            // Example: with a 30-second period, a server last updated 45 seconds ago gives 45 >=
            // 30, so it is due for a probe.
            return DateTime.Now.Subtract(lastUpdated).TotalSeconds >= discoveryStateKeepAlivePeriod.TotalSeconds;
        }

        /// <summary>
        /// 	The AddNewServerForDiscoveredServerAsync.
        /// </summary>
        /// <param name="discoveredServer">
        /// 	The discoveredServerVM.
        /// </param>
        /// <returns>
        /// 	The <see cref="Task{ServerConnectionInformation}" />.
        /// </returns>
        private async Task<ServerConnectionInformation> AddNewServerForDiscoveredServerAsync(DiscoveredServer discoveredServer)
        {
            // The reported server name fills both address and name, and the entry starts
            // unfavourited. ProcessDiscoveredServerAsync adds its walls afterwards.
            ServerConnectionInformation serverConnectionInformation = new ServerConnectionInformation
            {
                ServerAddress = discoveredServer.ServerName,
                ServerPort = discoveredServer.ServerPort,
                ServerName = discoveredServer.ServerName,
                DiagnosticSuitePort = discoveredServer.DiagnosticSuitePort,
                TransportSecurityRequired = discoveredServer.SecurityRequired,
                IsFavourited = false,
                IsManuallyAddedOrLegacy = false,
                ServerApplicationVersion = discoveredServer.ServerApplicationVersion
            };

            NativeDiagnostics.Log($@"AutoDiscovery: Adding discovered server, ServerAddress: {serverConnectionInformation.ServerAddress}");

            // Added through the UI thread service so the collection's change notification is
            // raised there. The call is awaited, so the entry is in the list before the caller
            // continues.
            await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() => { serverConnectionModel.ServerInformation.Add(serverConnectionInformation); });
            return serverConnectionInformation;
        }

        private WallInformation GetWallInformationForDiscoveredWall(DiscoveredWall discoveredWall, DiscoveredServer discoveredServer)
        {
            // IsBlueprintwall depends only on the wall id, but the translated name is applied only
            // when the name is also exactly Blueprint.
            bool isBlueprintWall = discoveredWall.WallId.Equals(GuidGenerator.DefaultBlueprintWallId);
            bool isDefaultWallTitleIsBlueprint = isBlueprintWall && discoveredWall.WallName.Equals("Blueprint");

            // The nested initializer for WallPropertyImageViewModel sets Screens on the object the
            // new WallInformation already holds rather than creating one. Online walls start
            // Normal, others Disconnected.
            return new WallInformation
            {
                WallId = discoveredWall.WallId,
                ServerAddress = discoveredServer.ServerName,
                DesktopServerPort = discoveredServer.ServerPort,
                WallName = isDefaultWallTitleIsBlueprint ? translatedDefaultWallName : discoveredWall.WallName,
                Port = discoveredWall.WallPort.ToString(),
                IsBlueprintwall = isBlueprintWall,
                TransportSecurityRequired = discoveredServer.SecurityRequired,
                State = discoveredWall.IsOnline ? ConnectionState.Normal : ConnectionState.Disconnected,
                LastUpdated = DateTime.Now,
                IsManuallyAddedOrLegacy = false,
                WallPropertyImageViewModel = { Screens = discoveredWall.Screens }
            };
        }
    }
}
