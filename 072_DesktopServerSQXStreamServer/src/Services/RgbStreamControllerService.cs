/*
 * Controls RTSP streaming for RGB capture inputs. InitialiseAsync caches the base streaming port,
 * the auto-reconnect setting and whether streaming is supported; the other operations then start,
 * stop or refresh streams and save the changed source definitions through the source definition
 * service. Starting a stream opens a firewall port, requests the stream and stores its URL on the
 * definition. Stopping removes the tracked stream from the tracker. A one-slot semaphore
 * serialises initialisation, bulk start and stop, per-definition updates and disposal, and each
 * input's port is the base port plus its input number.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Utility.Network;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.SQXStreamServer.Interface.Exceptions;
using DesktopServer.SQXStreamServer.Interface.Models;
using DesktopServer.SQXStreamServer.Interface.Services;
using NativeAPIs.SQXEasy.Exceptions;
using NLog;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models;
using Shared.Licensing.Interface;
using Shared.Native.Services.Interfaces;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;

namespace DesktopServer.SQXStreamServer.Services
{
    public class RgbStreamControllerService : IRgbStreamControllerService, IAsyncDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One-count semaphore, and SemaphoreSlim is not re-entrant, so code holding it must not
        /// call another method here that also waits on it.
        /// </summary>
        private readonly SemaphoreSlim synchronisationSemaphore = new SemaphoreSlim(1, 1);
        private readonly ISqxRgbStreamTracker sqxRgbStreamTracker;
        private readonly ISqxStreamService sqxStreamService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly ISourceDataService sourceDataService;
        private readonly ILicensing licensing;
        private readonly IUserConfigurableSettingsService userConfigurableSettingsService;
        private readonly IFirewallService firewallService;
        private readonly ISqxCapabilitiesService sqxCapabilitiesService;
        private readonly ISafeDnsNameReaderService safeDnsNameReaderService;
        private readonly ITaskAbstraction taskAbstraction;

        private bool isDisposed;
        /// <summary>
        /// Base port for every stream; input 2 with a base of 8554 gets port 8556.
        /// </summary>
        private ulong visionStreamingPort;
        private bool initialised;
        /// <summary>
        /// Read once at initialisation and false until then; when false, most operations return
        /// without doing anything.
        /// </summary>
        private bool isStreamingSupported;
        /// <summary>
        /// Global setting that decides whether a stopped definition is flagged to restart when its
        /// input becomes active again.
        /// </summary>
        private bool isAutoReconnectActive;

        public RgbStreamControllerService(IFirewallService firewallService,
            ISafeDnsNameReaderService safeDnsNameReaderService,
            ISqxCapabilitiesService sqxCapabilitiesService,
            ISqxRgbStreamTracker streamTracker,
            ISqxStreamService streamService,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceDefinitionService sourceDefinitionService,
            ISourceDataService sourceDataService,
            ITaskAbstraction taskAbstraction,
            ILicensing licensing,
            IUserConfigurableSettingsService userConfigurableSettingsService)
        {
            this.sqxRgbStreamTracker = streamTracker;
            this.sqxStreamService = streamService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.sourceDataService = sourceDataService;
            this.licensing = licensing;
            this.userConfigurableSettingsService = userConfigurableSettingsService;
            this.firewallService = firewallService;
            this.sqxCapabilitiesService = sqxCapabilitiesService;
            this.safeDnsNameReaderService = safeDnsNameReaderService;
            this.taskAbstraction = taskAbstraction;
        }

        /// <summary>
        /// Must run exactly once before the other operations; a second call throws
        /// AlreadyInitialisedException. Settings are cached here, so later changes to the user
        /// settings are not seen by this instance.
        /// </summary>
        public async Task InitialiseAsync()
        {
            await synchronisationSemaphore.WaitAsync();
            try
            {
                if (initialised)
                {
                    throw new AlreadyInitialisedException();
                }

                UserConfigurableSettings settings = userConfigurableSettingsService.GetUserConfigurableSettings();

                visionStreamingPort = settings.VisionSettings.VisionStreamingPort;
                isStreamingSupported = sqxCapabilitiesService.IsStreamingSupported();
                this.isAutoReconnectActive = settings.VisionSettings.AutomaticReconnection;
                // Set last, so if reading settings or capabilities throws, the service stays
                // uninitialised and InitialiseAsync can be called again.
                initialised = true;
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Starts and saves a stream for each RGB definition whose input is active and which is
        /// marked as streaming. If one input fails to generate a stream, that definition's
        /// IsStreaming is cleared and saved, and the loop carries on with the next input.
        /// </summary>
        public async Task StartAllEnabledStreamsAsync()
        {
            // These checks run before the semaphore is taken, because the flags only change inside
            // InitialiseAsync.
            if (!initialised)
            {
                throw new NotInitialisedException();
            }

            if (!isStreamingSupported)
            {
                return;
            }

            await synchronisationSemaphore.WaitAsync();
            try
            {
                foreach (ISourceDefinition currentSourceDefinition in sourceDefinitionRepository.SourceDefinitions)
                {
                    if (currentSourceDefinition is IRgbSourceDefinition currentRgbSourceDefinition)
                    {
                        // Definitions whose input is inactive keep their IsStreaming flag
                        // unchanged, so they can start on a later call.
                        if (currentRgbSourceDefinition.RgbInput.IsActive && currentRgbSourceDefinition.IsStreaming)
                        {
                            try
                            {
                                await StartStreamingAsync(currentRgbSourceDefinition);
                                await sourceDefinitionService.UpdateSourceDefinitionAsync(currentRgbSourceDefinition);
                            }
                            catch (SqxStreamGenerationException e)
                            {
                                Logger.Error($"Failed to start stream for {currentRgbSourceDefinition.InputNumber} with exception {e.Message}");
                                currentRgbSourceDefinition.IsStreaming = false;
                                await sourceDefinitionService.UpdateSourceDefinitionAsync(currentRgbSourceDefinition);
                            }
                        }
                    }
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Reloads the definition from the database, then applies its IsStreaming flag by starting
        /// or stopping the stream, sets AutoReconnect and saves. Start or stop failures are logged
        /// and rethrown as StreamingOperationFailureException, and in that case the definition is
        /// not saved.
        /// </summary>
        public async Task UpdateStreamingAsync(string sourceDefinitionDatabaseId)
        {
            if (!initialised)
            {
                throw new NotInitialisedException();
            }

            if (!isStreamingSupported)
            {
                return;
            }

            await synchronisationSemaphore.WaitAsync();
            try
            {
                IRgbSourceDefinition rgbSourceDefinition = await GetSourceDefinitionFromIdAsync(sourceDefinitionDatabaseId);
                // Null when the id is not in the repository, is missing from the database, or is
                // not an RGB definition; the call then does nothing.
                if (ValueGuard.IsNull(rgbSourceDefinition))
                {
                    return;
                }

                // The signal info is refreshed first because the stop branch reads
                // RgbInput.IsActive.
                rgbSourceDefinition.RgbInput.UpdateSignalInfo();
                try
                {
                    if (rgbSourceDefinition.IsStreaming)
                    {
                        await StartStreamingAsync(rgbSourceDefinition);
                        // A running stream takes the global auto-reconnect setting as its
                        // AutoReconnect value.
                        rgbSourceDefinition.AutoReconnect = isAutoReconnectActive;
                    }
                    else
                    {
                        StopStreaming(rgbSourceDefinition);
                        // Auto-reconnect stays set only when the input is inactive and the setting
                        // is on. A stop on an active input gives !true && setting = false, so
                        // UpdateStreamingByInput will not restart that stream.
                        rgbSourceDefinition.AutoReconnect = !rgbSourceDefinition.RgbInput.IsActive && isAutoReconnectActive;
                        // On the start path the URL is set inside StartStreamingAsync; after a
                        // stop it is rebuilt here.
                        await UpdateStreamingUrlAsync(rgbSourceDefinition);
                    }

                    await sourceDefinitionService.UpdateSourceDefinitionAsync(rgbSourceDefinition);
                }
                catch (Exception e) when (e is SqxStreamStopException || e is SqxStreamGenerationException)
                {
                    // IsStreaming still holds the requested state, so it shows which operation
                    // failed.
                    string startStopText = rgbSourceDefinition.IsStreaming ? "start" : "stop";
                    Logger.Error($"Failed to {startStopText} stream for {rgbSourceDefinition.InputNumber} with exception {e.Message}");
                    throw new StreamingOperationFailureException();
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Removes every tracked stream from the tracker, whatever users it has, and leaves source
        /// definitions unchanged. Before initialisation it logs and returns instead of throwing. A
        /// failed stop is logged and the remaining streams are still processed.
        /// </summary>
        public async Task StopAllStreamsAsync()
        {
            if (!initialised)
            {
                Logger.Error("StopAllStreamsAsync was called whilst not Initialised");
                return;
            }

            if (!isStreamingSupported)
            {
                return;
            }

            await synchronisationSemaphore.WaitAsync();
            try
            {
                var trackedSqxStreams = sqxRgbStreamTracker.GetAllTrackedStreams();
                foreach (var trackedSqxStream in trackedSqxStreams)
                {
                    try
                    {
                        sqxRgbStreamTracker.RemoveTrackedStream(trackedSqxStream);
                    }
                    catch (SqxStreamStopException e)
                    {
                        Logger.Error($"Failed to stop stream for {trackedSqxStream.OnDemandSqxStream?.InputNumber} with exception {e.Message}");
                    }
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Waits on the semaphore so disposal does not overlap a running operation.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await synchronisationSemaphore.WaitAsync();
            try
            {
                Dispose(true);
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        /// <summary>
        /// Reacts to an input's signal changing. Going inactive clears IsStreaming. Going active
        /// with auto-reconnect on sets it again for definitions that were flagged.
        /// UpdateStreamingAsync then starts or stops the stream. This method does not take the
        /// semaphore itself, which is what lets it call UpdateStreamingAsync.
        /// </summary>
        public async Task UpdateStreamingByInput(bool isActive, int inputNumber)
        {
            if (!initialised)
            {
                throw new NotInitialisedException();
            }

            if (!isStreamingSupported)
            {
                return;
            }

            IRgbSourceDefinition existingSourceDefinition = sourceDefinitionRepository.SourceDefinitions
                .OfType<IRgbSourceDefinition>()
                .FirstOrDefault(s => s.InputNumber == inputNumber);
            if (existingSourceDefinition is null)
            {
                return;
            }

            if (!isActive)
            {
                existingSourceDefinition.IsStreaming = false;
                // Saved before UpdateStreamingAsync because that method reloads the definition
                // from the database and copies the stored values over the in-memory one. Without
                // this, the change would be overwritten.
                await sourceDefinitionService.UpdateSourceDefinitionAsync(existingSourceDefinition);
            }
            else
            {
                if (isAutoReconnectActive)
                {
                    // Only a definition that is currently stopped and was flagged for
                    // auto-reconnect is restarted. Saving it first matters for the same reload
                    // reason as above.
                    if (isActive && existingSourceDefinition.IsStreaming == false && existingSourceDefinition.AutoReconnect == true)
                    {
                        existingSourceDefinition.IsStreaming = true;
                        await sourceDefinitionService.UpdateSourceDefinitionAsync(existingSourceDefinition);
                    }
                }
            }

            await UpdateStreamingAsync(existingSourceDefinition?.Id);
        }

        /// <returns>
        /// true if the Url has been updated, false otherwise.
        /// </returns>
        public async Task<bool> UpdateStreamingUrlAsync(IRgbSourceDefinition rgbSourceDefinition)
        {
            // Before initialisation isStreamingSupported is false, so calling this method then
            // clears the URL and returns false.
            if (!isStreamingSupported)
            {
                rgbSourceDefinition.StreamUri = string.Empty;
                return false;
            }

            string existingUrl = rgbSourceDefinition.StreamUri;
            string hostName;
            string domainName;
            string ipAddress;
            try
            {
                // The three lookups are started before any is awaited, so they run concurrently.
                Task<string> hostNameTask = safeDnsNameReaderService.GetHostNameOrDefaultAsync();
                Task<string> domainNameTask = safeDnsNameReaderService.GetDomainNameOrDefaultAsync();
                Task<string> ipAddressTask = safeDnsNameReaderService.GetIpAddressOrDefaultAsync();
                await taskAbstraction.WhenAll(hostNameTask, domainNameTask, ipAddressTask);

                hostName = hostNameTask.Result;
                domainName = domainNameTask.Result;
                ipAddress = ipAddressTask.Result;
            }
            catch (Exception e)
            {
                // Any lookup failure clears the URL.
                Logger.Warn($"Exception {e.Message} while resolving host/domain/ip during stream update for {rgbSourceDefinition.StreamUri}");
                rgbSourceDefinition.StreamUri = string.Empty;
                // True only when a non-empty URL was cleared.
                return existingUrl != rgbSourceDefinition.StreamUri;

            }

            Logger.Debug($"HostName={hostName} DomainName={domainName} ipAddress={ipAddress} when updating stream for {rgbSourceDefinition.StreamUri}");

            // With a base of 8554 and input 0, the port is 8554 and the path is CaptureInput1; the
            // path number is always one more than the input number.
            int port = (int)visionStreamingPort + rgbSourceDefinition.InputNumber;
            // A fully qualified host.domain name needs both parts. If either is missing, the IP
            // form is used, and if the IP is also missing the URL is cleared.
            if (ValueGuard.IsNullOrEmpty(domainName) || ValueGuard.IsNullOrEmpty(hostName))
            {
                if (ValueGuard.IsNullOrEmpty(ipAddress))
                {
                    Logger.Warn($"Unable to resolve host name, domain name or IP address during stream update for {rgbSourceDefinition.StreamUri}");
                    rgbSourceDefinition.StreamUri = string.Empty;
                    return existingUrl != rgbSourceDefinition.StreamUri;
                }

                rgbSourceDefinition.StreamUri = $"rtsp://{ipAddress}:{port}/CaptureInput{rgbSourceDefinition.InputNumber + 1}";
                return existingUrl != rgbSourceDefinition.StreamUri;
            }

            rgbSourceDefinition.StreamUri = $"rtsp://{hostName}.{domainName}:{port}/CaptureInput{rgbSourceDefinition.InputNumber + 1}";
            return existingUrl != rgbSourceDefinition.StreamUri;
        }

        /// <summary>
        /// Looks up the in-memory definition by id, overwrites it in place with the database copy
        /// and returns it as an RGB definition. The database is only consulted for ids already in
        /// the repository.
        /// </summary>
        private async Task<IRgbSourceDefinition> GetSourceDefinitionFromIdAsync(string sourceDefinitionDatabaseId)
        {
            ISourceDefinition existingSourceDefinition = sourceDefinitionRepository.SourceDefinitions.FirstOrDefault(s => s.Id == sourceDefinitionDatabaseId);
            if (existingSourceDefinition != null)
            {
                ISourceDefinition databaseSourceDefinition = await sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinitionDatabaseId);
                if (databaseSourceDefinition == null)
                {
                    return null;
                }
                existingSourceDefinition.UpdateFromExisting(databaseSourceDefinition);
            }
            else
            {
                // An id unknown to the repository breaks into an attached debugger; without a
                // debugger it just falls through and returns null.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            return existingSourceDefinition as IRgbSourceDefinition;
        }

        /// <summary>
        /// Chooses which URL to store after a start. The stored URL is kept only when it is
        /// non-empty and the tracked stream's URI equals the default IP form for the current
        /// address, which keeps a host.domain URL written earlier. Otherwise the tracked stream's
        /// URI is returned, or an empty string when no tracked stream is found.
        /// </summary>
        private async Task<string> GetStreamUrlAsync(IRgbSourceDefinition rgbSourceDefinition)
        {
            ITrackedSqxStream stream = sqxRgbStreamTracker.GetTrackedStreamForInput(rgbSourceDefinition.Identity, false);
            string uri = string.Empty;

            if (!ValueGuard.IsNull(stream))
            {
                uri = stream.OnDemandSqxStream.Uri.AbsoluteUri;
            }

            bool hasStreamUriIpAddressChanged = ValueGuard.IsNullOrEmpty(uri) || ValueGuard.IsNullOrEmpty(rgbSourceDefinition.StreamUri) || await HasStreamUriIpAddressChangedAsync(rgbSourceDefinition, uri);
            if (hasStreamUriIpAddressChanged)
            {
                return uri;
            }

            return rgbSourceDefinition.StreamUri;
        }

        private async Task<bool> HasStreamUriIpAddressChangedAsync(IRgbSourceDefinition rgbSourceDefinition, string sqxStreamUri)
        {
            string ipAddress;
            try
            {
                ipAddress = await safeDnsNameReaderService.GetIpAddressOrDefaultAsync();
            }
            catch (Exception e)
            {
                Logger.Warn($"Exception {e.Message} while resolving ip address during stream update for {rgbSourceDefinition.StreamUri}");
                return true;
            }

            if (ValueGuard.IsNullOrEmpty(ipAddress))
            {
                Logger.Warn($"Unable to resolve IP address during stream update for {rgbSourceDefinition.StreamUri}");
                return true;
            }

            int port = (int)visionStreamingPort + rgbSourceDefinition.InputNumber;
            string defaultStreamUri = $"rtsp://{ipAddress}:{port}/CaptureInput{rgbSourceDefinition.InputNumber + 1}";
            return sqxStreamUri?.Equals(defaultStreamUri) != true;
        }

        /// <summary>
        /// Does nothing without an enterprise-level dongle; IsStreaming and StreamUri are then left
        /// as they were, and callers still save the definition.
        /// </summary>
        private async Task StartStreamingAsync(IRgbSourceDefinition rgbSourceDefinition)
        {
            if (licensing.IsEnterpriseLevelDongle())
            {
                // A new user object is created for each start, and TrackableStreamUser compares by
                // reference, so each start counts as a separate user.
                ITrackableStreamUser user = new TrackableStreamUser();
                AddFirewallRule(rgbSourceDefinition.InputNumber);
                sqxStreamService.RequestSqxStreamRgb(user, rgbSourceDefinition.Identity, true);
                rgbSourceDefinition.StreamUri = await GetStreamUrlAsync(rgbSourceDefinition);
            }
        }

        /// <summary>
        /// Removes the whole tracked stream for the input no matter how many users it has; an input
        /// with no tracked stream is a no-op.
        /// </summary>
        private void StopStreaming(IRgbSourceDefinition rgbSourceDefinition)
        {
            var existingTrackedStream = sqxRgbStreamTracker.GetExistingTrackedStreamForInput(rgbSourceDefinition.Identity);
            if (existingTrackedStream == null)
            {
                return;
            }

            sqxRgbStreamTracker.RemoveTrackedStream(existingTrackedStream);
        }

        /// <summary>
        /// Disposes the injected tracker and capabilities service, so any other holder of those
        /// instances sees them disposed. isDisposed makes repeat calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!isDisposed)
                {
                    sqxRgbStreamTracker.Dispose();
                    sqxCapabilitiesService.Dispose();
                    isDisposed = true;
                }
            }
        }

        private void AddFirewallRule(int inputNumber)
        {
            // The ulong base port is narrowed to int, and the sum is narrowed to ushort for the
            // firewall call.
            int port = (int)visionStreamingPort + inputNumber;
            firewallService.OpenVisionStreamingPort(inputNumber, (ushort)port);
        }
    }
}
