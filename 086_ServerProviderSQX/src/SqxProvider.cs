/*
 * Adapts an SQX streaming renderer to the server's source-provider base class. It opens SQX
 * streams for source definitions, configures them from layered defaults, and wraps each one in an
 * SqxSourceInstance that the base class registers and counts as a tracked incoming stream.
 * InitializeAsync has to run before any open, because it initializes the renderer and captures the
 * local-decoding setting that every later open reads. Snapshots run in the background and are
 * reported through the callback hub under a Guid that is returned at once. Once content is set on
 * a window control, the stream's source-size event drives cropping and the aspect-ratio flag, and
 * disposal undoes the open by disposing the stream and lowering the tracked count.
 */
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Exceptions;
using Diagnostics.Logging;
using NativeAPIs.ManagedSqx;
using NativeAPIs.ManagedSqx.Enums;
using NativeAPIs.ManagedSqx.Native;
using NativeAPIs.ManagedSqx.Native.Enums;
using NativeAPIs.SQXEasy;
using NativeAPIs.SQXEasy.Interfaces;
using NativeAPIs.Shared;
using NativeAPIs.Shared.Rgb.Enums;
using NLog;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.PropertyModel;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.SQX.Audio.Factory;
using Server.Provider.SQX.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Helpers;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Utility.Services;
using Server.ServiceReference.Services;
using Server.Service.WallController.Interface.Exceptions;
using Server.WebAPI.InternalInterface.Services;
using Server.WebAPI.Interface.Models.Enums;
using Shared.Data.Enums;
using Shared.Licensing.Interface;
using Shared.Native;
using Shared.Sources.Models;
using Shared.Sources.Services;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Server.Provider.SQX.Audio.Model.Interface;

namespace Server.Provider.SQX
{
    using NetworkTransportProtocol = Server.Domain.Enums.NetworkTransportProtocol;

    public class SqxProvider : SeamlessTransitionProviderBase<SqxProviderConfig, ISqxSourceDefinition, ISqxSourceInstance, ISqxOpenSourceParams>
    {
        private static readonly NLog.ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly IAudioControllerFactory audioControllerFactory;
        private readonly ICallbackHubService callbackHubService;
        /// <summary>
        /// Renderer that creates every ISqxStream this provider opens. It is initialized in
        /// InitializeAsync, so opening before that point is not supported by this class.
        /// </summary>
        private readonly ISqxRenderer sqxRenderer;
        private readonly ICroppingService croppingService;
        private readonly IInternalSignalRHubService internalSignalRHubService;
        private readonly ISqxBitmapSnapshotFactory sqxBitmapSnapshotFactory;
        /// <summary>
        /// Created in the constructor rather than injected, so every provider instance owns its own
        /// substitution service.
        /// </summary>
        private readonly IOsdVariableSubstitutionService<ISqxSourceInstance> osdVariableSubstitutionService;
        private readonly IProviderOsdVariableOperationsFactory<ISqxSourceInstance> sqxProviderOsdVariableOperationsFactory;
        private readonly ILicensing licensing;
        private readonly IServerIdentityService serverIdentityService;
        /// <summary>
        /// Copied from the provider configuration in InitializeAsync. When true, streams are opened
        /// with the network-manager-only client type instead of the default type. A change to the
        /// configuration is not picked up here until this field is assigned again.
        /// </summary>
        private bool disableLocalDecoding;

        public SqxProvider(
            IAudioControllerFactory audioControllerFactory,
            ICallbackHubService callbackHubService,
            ICroppingService croppingService,
            IIncomingStreamTracker incomingStreamTracker,
            IKernel32 kernel32,
            IInternalSignalRHubService internalSignalRHubService,
            ILicensing licensing,
            IProviderConfigurationService providerConfigurationService,
            IProviderHwndControlFactory providerHwndControlFactory,
            IProviderSourcePropertyFactory<ISqxSourceDefinition, ISqxSourceInstance> providerSourcePropertyFactory,
            IServerIdentityService serverIdentityService,
            ISourceInstanceRepository sourceInstanceRepository,
            ISqxBitmapSnapshotFactory sqxBitmapSnapshotFactory,
            ISqxRenderer sqxRenderer,
            IWallConfigService wallConfigService,
            IWpfUiThreadService wpfUiThreadService,
            IProviderOsdVariableOperationsFactory<ISqxSourceInstance> providerOsdVariableOperationsFactory)
            : base(callbackHubService,
                incomingStreamTracker,
                kernel32,
                licensing,
                providerConfigurationService,
                providerHwndControlFactory,
                providerSourcePropertyFactory,
                sourceInstanceRepository,
                wallConfigService,
                wpfUiThreadService,
                providerOsdVariableOperationsFactory)
        {
            // Most dependencies are passed only to the base constructor. The ones stored here are
            // the ones this class uses directly, and licensing and the callback hub go to both.
            this.audioControllerFactory = audioControllerFactory;
            this.callbackHubService = callbackHubService;
            this.sqxRenderer = sqxRenderer;
            this.croppingService = croppingService;
            this.internalSignalRHubService = internalSignalRHubService;
            this.sqxBitmapSnapshotFactory = sqxBitmapSnapshotFactory;
            this.licensing = licensing;
            this.serverIdentityService = serverIdentityService;
            this.osdVariableSubstitutionService = new OsdVariableSubstitutionService<ISqxSourceInstance>();
            this.sqxProviderOsdVariableOperationsFactory = sqxProviderOsdVariableOperationsFactory;
        }

        public override string ProviderName { get; } = nameof(SqxProvider);

        /// <summary>
        /// Adding sources is refused only when the installed dongle reports the WMV_SQX type; every
        /// other dongle type allows it.
        /// </summary>
        public override bool ProviderSupportsAdding => licensing.GetDongleType() != DongleType.WMV_SQX;

        public override bool ProviderSupportsGlobalMedia => true;

        public override bool ProviderSupportsCropping => true;

        protected override string DllName => "sqxeasy.dll";

        public override async Task<bool> InitializeAsync()
        {
            // Base initialization has to succeed before the renderer is touched. A false result
            // stops the setup and is passed back unchanged, which leaves the renderer
            // uninitialized and no config-reload handler attached.
            if (!await base.InitializeAsync())
            {
                return false;
            }

            // Read once here, so every OpenSourceAsync call after this point uses the same client
            // type.
            this.disableLocalDecoding = ProviderConfiguration.DisableLocalDecoding;

            this.sqxRenderer.Initialize();

            // The handler is async void in effect: an exception thrown by RefreshProviderConfig is
            // not returned to the hub service that raises the event.
            this.internalSignalRHubService.ReloadProviderConfigReceived += async (sender, eventArgs) =>
                await this.RefreshProviderConfig(sender, eventArgs);

            return true;
        }

        /// <summary>
        /// Fire-and-forget entry point used by source definitions. The caller gets the Guid
        /// immediately, and the image or the error arrives later through SnapshotComplete under the
        /// same Guid.
        /// </summary>
        public Guid GetSnapshot(ISqxSourceDefinition sourceDefinition)
        {
            var snapShotGuid = Guid.NewGuid();
            // The task is discarded on purpose, so this method never waits for the native capture
            // and never sees its exceptions.
            var _ = Task.Run(async () => { await this.RunGetSnapshot(sourceDefinition, snapShotGuid); });
            return snapShotGuid;
        }

        /// <summary>
        /// Produces a PNG snapshot of a definition's stream and reports it through the callback
        /// hub. Every path ends in exactly one SnapshotComplete call: a timeout, a capture error
        /// and a null bitmap each send null together with a SnapshotException, and success sends
        /// the PNG bytes together with the original bitmap size.
        /// </summary>
        internal async Task RunGetSnapshot(ISqxSourceDefinition sourceDefinition, Guid snapShotGuid)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            // The snapshot factory receives the same slash-normalized URI that OpenSourceAsync
            // would use for live playback.
            var url = StripRougeSlashOutOfUri(sourceDefinition.FullUri);
            Bitmap? bitmap = null;
            try
            {
                // The lambda's assignment expression makes the task return the bitmap as well as
                // setting the captured variable, and the timeout path below relies on that task
                // result.
                var task = Task.Run(() => bitmap = this.sqxBitmapSnapshotFactory.CreateBitmapSnapshot(url));
                // Waits at most 30 seconds. If the delay finishes first, the native call keeps
                // running in the background.
                if (await Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(30))) != task)
                {
                    // The late bitmap from a timed-out capture is disposed whenever that capture
                    // finally succeeds. If the capture faults instead, nothing is left to dispose.
                    _ = task.ContinueWith(t => t.Result?.Dispose(), TaskContinuationOptions.OnlyOnRanToCompletion);
                    await this.callbackHubService.SnapshotComplete(null, snapShotGuid,
                        new SnapshotException("Failed to get SQX Snapshot", SourceSnapshotError.SourceNotAvailable));
                    return;
                }
            }
            catch (SqxComponentException e)
            {
                NativeDiagnostics.Exception(e);
                await this.callbackHubService.SnapshotComplete(null, snapShotGuid,
                    new SnapshotException("Failed to get SQX Snapshot", e, SourceSnapshotError.SourceNotAvailable));
                return;
            }

            // Reached when the capture task finished without a bitmap. A capture that threw leaves
            // bitmap null and also ends up here, because Task.WhenAny does not rethrow a faulted
            // task.
            if (bitmap == null)
            {
                await this.callbackHubService.SnapshotComplete(null, snapShotGuid,
                    new SnapshotException("Failed to get SQX Snapshot - bitmap not found",
                        SourceSnapshotError.SourceNotAvailable));
                return;
            }

            // The size is taken before the bitmap is disposed, so the cropping UI receives the
            // source's native pixel dimensions along with the image.
            var croppingSnapshotModel = new CroppingSnapshotModel
            {
                SourceSize = new Size(bitmap.Width, bitmap.Height)
            };

            // Both the bitmap and the stream are disposed once the PNG bytes have been copied out
            // with ToArray.
            using (bitmap)
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                croppingSnapshotModel.Snapshot = stream.ToArray();
            }

            await this.callbackHubService.SnapshotComplete(croppingSnapshotModel, snapShotGuid);
        }

        protected override void ProcessAddedSource(ISqxSourceDefinition sourceDefinition)
        {
            base.ProcessAddedSource(sourceDefinition);
            // Each added definition gets a snapshot delegate bound to itself, so later GetSnapshot
            // calls on the definition reach this provider.
            sourceDefinition.GetSnapshot = () => this.GetSnapshot(sourceDefinition);
        }

        /// <summary>
        /// Opens a Source Definition asynchronously and adds it to the collection of open sources.
        /// </summary>
        /// <param name="sourceDefinition">Source definition to open.</param>
        /// <param name="openSourceParams"></param>
        /// <param name="targetDisplayRegion"></param>
        /// <param name="isBuffer"></param>
        /// <returns>Task of ISourceInstance</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="InvalidOperationException"/>
        /// <exception cref="ArgumentException"/>
        public override async Task<ISqxSourceInstance> OpenSourceAsync(ISqxSourceDefinition sourceDefinition, ISqxOpenSourceParams? openSourceParams, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            ValueGuard.ThrowIfNull(targetDisplayRegion, nameof(targetDisplayRegion));
            // The license check runs before any native work, so a refused license never opens a
            // stream.
            this.PerformLicenseCheckForIncomingStreams(nameof(OpenSourceAsync), sourceDefinition);
            // Parent defaults apply only to child definitions. For any other definition this value
            // is null, and only the provider-level and definition-level defaults take part in the
            // lookups below.
            var defaults = (sourceDefinition as SqxChildSourceDefinition)?.ParentSourceDefinition?.Defaults;
            ISqxStream? sqxStream = null;
            try
            {
                // Seek parameters mean on-demand playback, which needs an OnDemandUri. The
                // InvalidOperationException thrown here is not caught by the first catch filter,
                // so it reaches the caller unchanged.
                if (openSourceParams != null && sourceDefinition.OnDemandUri == null)
                {
                    throw new InvalidOperationException($"Attempt to start Sqx stream with seek parameters without a valid OnDemandUri for source definition with id {sourceDefinition.SourceDefinitionId}");
                }
                // Live playback uses FullUri and on-demand playback uses FullOnDemandUri, and both
                // pass through the same slash normalization.
                var uri = StripRougeSlashOutOfUri(openSourceParams == null ? sourceDefinition.FullUri : sourceDefinition.FullOnDemandUri);
                var isEncrypted = sourceDefinition.EncryptionMode != AesEncryptionMode.None;
                // An encrypted definition with an empty key is rejected before the renderer is
                // called. The code is then remapped by the catch below.
                if (isEncrypted && ValueGuard.IsNullOrEmpty(sourceDefinition.EncryptionKey))
                {
                    throw new SourceFailedToOpenException("100042");
                }

                // The third argument is always false here. The last argument tells the renderer
                // whether AES settings will be applied before Play.
                sqxStream = this.sqxRenderer.Open(uri,
                    this.disableLocalDecoding ? SqxDeviceType.SQXCLIENTTYPE_NetworkManagerOnly : SqxDeviceType.SQXCLIENTTYPE_DEFAULT,
                    false,
                    isEncrypted);

                if (sqxStream == null)
                {
                    throw new SourceFailedToOpenException("100042");
                }

                // Stores the normalized URI on the stream, which can differ from the definition's
                // own Uri.
                sqxStream.Address = uri;

                // A failure to set audio sync is only logged, so an unsupported property does not
                // stop the open.
                try
                {
                    sqxStream.AudioSyncMode.Value = GetEnumDefaultProperty<SqxSyncMode>(ProviderConfiguration.ProviderDefaults, defaults, sourceDefinition.Defaults, DefaultTypes.SqxAudioSyncMode);
                }
                catch (SqxComponentException ex)
                {
                    NativeDiagnostics.Log($"Failed to set audio sync mode for source '{sourceDefinition.Uri.AbsoluteUri}' with exception '{ex.Message}'");
                }

                // Live branch: the transport and jitter apply only to RTSP, and the cache comes
                // from the layered defaults. Failures of jitter or cache are logged and the open
                // continues.
                if (openSourceParams == null)
                {
                    if (sourceDefinition.IsRtsp)
                    {
                        // A protocol with no SQX equivalent throws InvalidCastException. That
                        // exception is not in the first catch filter, so the second catch disposes
                        // the stream and rethrows it.
                        sqxStream.TransportProtocol = ConvertTransportProtocol(sourceDefinition.TransportProtocol);
                        try
                        {
                            sqxStream.Jitter.Value = GetIntDefaultProperty(ProviderConfiguration.ProviderDefaults, defaults, sourceDefinition.Defaults, DefaultTypes.SqxJitter);
                        }
                        catch (SqxComponentException ex)
                        {
                            NativeDiagnostics.Log($"Failed to set jitter for source '{sourceDefinition.Uri.AbsoluteUri}' with exception '{ex.Message}'");
                        }
                    }

                    try
                    {
                        sqxStream.Cache.Value = GetIntDefaultProperty(ProviderConfiguration.ProviderDefaults, defaults, sourceDefinition.Defaults, DefaultTypes.SqxCaching);
                    }
                    catch (SqxComponentException ex)
                    {
                        NativeDiagnostics.Log($"Failed to set cache for source '{sourceDefinition.Uri.AbsoluteUri}' with exception '{ex.Message}'");
                    }
                }
                else
                {
                    // On-demand branch: jitter (RTSP only) and cache are forced to zero, and the
                    // initial seek is queued and performed before Play. Exceptions in this branch
                    // are not caught locally and fail the whole open.
                    if (sourceDefinition.IsRtsp)
                    {
                        sqxStream.Jitter.Value = 0;
                    }

                    sqxStream.Cache.Value = 0;
                    sqxStream.SetInitialSeek(openSourceParams.Rate, openSourceParams.StartTime);
                    sqxStream.PerformInitialSeek();
                }

                // The encryption settings are applied after the transport settings and before
                // Play. The key size is the numeric value of the EncryptionMode enum member.
                // UpdateEncryption is called last, after the IV, key size and key are in place.
                if (sourceDefinition.EncryptionMode != AesEncryptionMode.None)
                {
                    sqxStream.PSKEncryptionInfo.IV = ParseHexBytes(sourceDefinition.InitializationVector);
                    sqxStream.PSKEncryptionInfo.KeySize = Convert.ToInt32(sourceDefinition.EncryptionMode);
                    sqxStream.PSKEncryptionInfo.Key = ParseHexBytes(sourceDefinition.EncryptionKey);
                    sqxStream.PSKEncryptionInfo.UpdateEncryption();
                }

                sqxStream.Play();
            }
            catch (Exception exception) when (exception is SqxComponentException or SourceFailedToOpenException)
            {
                sqxStream?.Dispose();
                sqxStream = null;
                NativeDiagnostics.Exception(exception);
                if (exception is SqxComponentException)
                {
                    // The mapping is chosen by exact message text. SQXERROR_INSUFFICIENT_RESOURCES
                    // maps to its own code, SQXERROR_UNSUPPORTED maps to the generic code, and any
                    // other component message falls through to the file or generic case.
                    if (exception.Message == "SQXERROR_INSUFFICIENT_RESOURCES")
                    {
                        throw new SourceFailedToOpenException("100041", sourceDefinition.Uri.AbsoluteUri);
                    }

                    if (exception.Message == "SQXERROR_UNSUPPORTED")
                    {
                        throw new SourceFailedToOpenException("100042", sourceDefinition.Uri.AbsoluteUri);
                    }
                }

                // File URIs get a different code from network URIs when no more specific mapping
                // applied. This includes the missing-key and null-stream cases.
                if (sourceDefinition.Uri.IsFile)
                {
                    throw new SourceFailedToOpenException("100006", sourceDefinition.Uri.AbsoluteUri);
                }

                throw new SourceFailedToOpenException("100042", sourceDefinition.Uri.AbsoluteUri);
            }
            catch (Exception)
            {
                sqxStream?.Dispose();
                throw;
            }

            // From here on the stream is open and playing, and the lookup uses the same three
            // default layers as the settings above.
            sqxStream.IsAspectRatioLocked = GetBoolDefaultProperty(ProviderConfiguration.ProviderDefaults, defaults, sourceDefinition.Defaults, DefaultTypes.MaintainAspectRatio);
            var frameColor = GetFrameColourPreset(sourceDefinition.Defaults);
            var audioControl = this.audioControllerFactory.CreateAudioControl();
            SqxSourceInstance sqxSourceInstance = new SqxSourceInstance(audioControl, this.serverIdentityService, sourceDefinition, sqxStream)
            {
                DisplayRegion = targetDisplayRegion, IsBuffer = isBuffer,
                FrameColour = frameColor
            };

            // Only cropped definitions get a crop-update callback, so ApplyCropping can be run
            // again when the crop area changes.
            if (sqxSourceInstance.SourceDefinition is ICroppedSourceDefinition)
            {
                sqxSourceInstance.UpdateCropArea = () => this.ApplyCropping(sqxSourceInstance);
            }

            // The instance is registered with the base class before the tracked count is raised.
            // DisposeOpenSourceAsync lowers the count again.
            this.AddOpenSource(sqxSourceInstance);

            this.IncrementTrackedStreamCount();

            await Task.FromResult(true);

            return sqxSourceInstance;
        }

        private int GetJitterFromDefaults(ISqxSourceDefinition sourceDefinition)
        {
            var jitter = 0;
            if (!sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.SqxJitter))
            {
                return jitter;
            }

            var sqxJitter = (IntPropertyDefault?)sourceDefinition.Defaults.Defaults[DefaultTypes.SqxJitter];
            if (sqxJitter == null)
            {
                if (this.ProviderConfiguration.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.SqxJitter))
                {
                    jitter = ((IntPropertyDefault)this.ProviderConfiguration.ProviderDefaults.Defaults[DefaultTypes.SqxJitter]).DefaultValue;
                }
            }
            else
            {
                jitter = sqxJitter.DefaultValue;
            }

            return jitter;
        }

        private int GetCachingFromDefaults(ISqxSourceDefinition sourceDefinition)
        {
            var cache = 0;
            if (!sourceDefinition.Defaults.Defaults.ContainsKey(DefaultTypes.SqxCaching))
            {
                return cache;
            }

            var sqxCaching = (IntPropertyDefault?)sourceDefinition.Defaults.Defaults[DefaultTypes.SqxCaching];
            if (sqxCaching == null)
            {
                if (this.ProviderConfiguration.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.SqxCaching))
                {
                    cache = ((IntPropertyDefault)this.ProviderConfiguration.ProviderDefaults.Defaults[DefaultTypes.SqxCaching]).DefaultValue;
                }
            }
            else
            {
                cache = sqxCaching.DefaultValue;
            }

            return cache;
        }

        protected override async Task SeekSourceAsync(ISqxSourceInstance sourceInstance, double rate, long startTime)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            // Seeking is allowed only when the definition is an SqxSourceDefinition with an
            // OnDemandUri. Any other definition type fails here too, because the cast yields null.
            if ((sourceInstance.SourceDefinition as SqxSourceDefinition)?.OnDemandUri == null)
            {
                throw new InvalidSourceOperationException("Attempt to seek on a non-vod source");
            }
            // Running seek on different thread to Main Thread
            // This avoids "locked by critical_section ..." deadlock issue
            await Task.Run(() => SeekToStream(sourceInstance.SqxStream, rate, startTime));
        }

        /// <summary>
        /// Seeks an open stream. Only the SQXERROR_UNSUPPORTED component error is turned into
        /// InvalidSourceOperationException, and every other exception passes through unchanged.
        /// </summary>
        private static void SeekToStream(ISqxStream stream, double rate, long startTime)
        {
            try
            {
                stream.Seek(rate, startTime);
            }
            catch (SqxComponentException e) when (e.Message == "SQXERROR_UNSUPPORTED")
            {
                NativeDiagnostics.Exception(e);
                throw new InvalidSourceOperationException("Attempt to seek on a vod source on soft sqx");
            }
        }
        
        /// <summary>
        /// Opens a Source Definition asynchronously and adds it to the collection of open sources.
        /// </summary>
        /// <param name="sourceDefinition">Source definition to open.</param>
        /// <param name="targetDisplayRegion"></param>
        /// <param name="isBuffer"></param>
        /// <returns>Task of ISourceInstance</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="InvalidOperationException"/>
        /// <exception cref="ArgumentException"/>
        public override async Task<ISqxSourceInstance> OpenSourceAsync(ISqxSourceDefinition sourceDefinition, IDisplayRegion targetDisplayRegion, bool isBuffer)
        {
            // Live open: a null seek-parameter argument selects FullUri and the caching and jitter
            // defaults.
            return await this.OpenSourceAsync(sourceDefinition, null, targetDisplayRegion, isBuffer);
        }

        /// <summary>
        /// After the base has placed the stream in the control, the rotation is reset and cropping
        /// and aspect-ratio handling are hooked to the stream's source-size event. Component errors
        /// raised during this setup are logged and not rethrown.
        /// </summary>
        protected override async Task PerformAdditionalPostSetContentActionsAsync(IProviderHWndControl control, ISqxSourceInstance sourceInstance)
        {
            await base.PerformAdditionalPostSetContentActionsAsync(control, sourceInstance);
            try
            {
                var sqxStream = sourceInstance.SqxStream;
                if (sqxStream != null)
                {
                    control.RotationAngleOfSource = RotationAngle.RotationAngle0;
                    // Every call adds another handler to the stream's event. Cropping and the
                    // aspect flag are applied each time the stream reports a size.
                    sourceInstance.SqxStream.SourceSizeAvailable += async (stream) =>
                    {
                        Logger.Debug($"SourceSizeAvailable callback for {sourceInstance.SourceInstanceId} on stream {(stream as SqxStream)?.SqxStreamId}");
                        await ApplySourceSizeAvailableOperations(stream);
                    };
                    
                    // The size event may already have fired before the handler was attached, for
                    // example on a buffered source. In that case the operations are run
                    // immediately instead of waiting for the event.
                    if (sqxStream.SourceSizeAvailableEventHasTriggered)
                    {
                        Logger.Debug($"Carousel buffered source triggering for {sourceInstance.SourceInstanceId} on stream {(sourceInstance.SqxStream as SqxStream)?.SqxStreamId}");
                        await ApplySourceSizeAvailableOperations(sourceInstance.SqxStream);
                    }
                }

                // Checks the resolution of the captured sqxStream rather than the stream argument.
                // A zero width or height, or an error reading it, skips both cropping and the
                // aspect update.
                async Task ApplySourceSizeAvailableOperations(IWindowContentStream stream)
                {
                    if (!TryGetResolution(sqxStream, out var sourceSize))
                    {
                        Logger.Debug($"Skipping ApplySourceSizeAvailableOperations for {sourceInstance.SourceInstanceId} on stream {(stream as SqxStream)?.SqxStreamId}");
                        return;
                    }
                    this.ApplyCropping(sourceInstance);
                    await this.UpdateAspectRatioFlagAsync(control, stream);
                }
            }
            catch(SqxComponentException e)
            {
                NativeDiagnostics.Exception(e);
            }
        }

        /// <summary>
        /// Maps the domain transport enum one-to-one onto the SQX transport enum. Any unlisted
        /// value throws InvalidCastException, with the parameter name as the message.
        /// </summary>
        private SqxNetworkTransport ConvertTransportProtocol(NetworkTransportProtocol transportProtocol)
        {
            switch (transportProtocol)
            {
                case NetworkTransportProtocol.UdpUnicast:
                    return SqxNetworkTransport.Udp;
                case NetworkTransportProtocol.UdpMulticast:
                    return SqxNetworkTransport.UdpMulticast;
                case NetworkTransportProtocol.TcpUnicast:
                    return SqxNetworkTransport.Tcp;
                case NetworkTransportProtocol.HttpTcp:
                    return SqxNetworkTransport.HttpTcp;
                case NetworkTransportProtocol.Automatic:
                    return SqxNetworkTransport.Auto;
                default:
                    throw new InvalidCastException(nameof(transportProtocol));
            }
        }

        private static Uri StripRougeSlashOutOfUri(Uri sourceDefinitionUri)
        {
            if (sourceDefinitionUri.AbsoluteUri.StartsWith("file://"))
            {
                return sourceDefinitionUri;
            }

            return new Uri(sourceDefinitionUri.AbsoluteUri.Replace("///", "//"));
        }

        /// <summary>
        /// Parses an IV or key written either colon-separated or as a plain hex string. For
        /// example, "0a:1B:ff" and "0a1bff" both give {0x0A, 0x1B, 0xFF}. Null or whitespace input
        /// gives an empty array, and a non-hex pair makes Convert.ToByte throw FormatException.
        /// </summary>
        private static byte[] ParseHexBytes(string value)
        {
            if(String.IsNullOrWhiteSpace(value))
            {
                return Array.Empty<byte>();
            }
            // In colon form, empty segments are dropped, so "0a::1b" parses as two bytes.
            if (value.Contains(":"))
            {
                return value.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => Convert.ToByte(x, 16)).ToArray();
            }
            // In plain form, each even index starts a two-character byte.
            return Enumerable.Range(0, value.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(value.Substring(x, 2), 16)).ToArray();
        }

        private async Task UpdateAspectRatioFlagAsync(IProviderHWndControl control, IWindowContentStream windowContentStream)
        {
            // The control belongs to the UI thread, so the flag is set there and this method waits
            // for the assignment to complete.
            await this.WpfUiThreadService.RunOnUiThreadBlockingAsync(() => control.MaintainAspectRatioOfSource = windowContentStream.IsAspectRatioLocked);
        }

        /// <summary>
        /// Disposes SqxSourceInstance.
        /// </summary>
        /// <param name="sourceInstance">The session to dispose.</param>
        /// <returns>Task to dispose SqxSourceInstance.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        protected override async Task DisposeOpenSourceAsync(ISqxSourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));
            // Disposal goes ahead only when InitiateDisposal returns true. Otherwise the stream,
            // the tracked count and the base bookkeeping are left untouched.
            if (sourceInstance.InitiateDisposal())
            {
                // The native stream is disposed and the instance's reference is cleared before the
                // count is lowered. This matches the increment made in OpenSourceAsync.
                sourceInstance.SqxStream.Dispose();
                sourceInstance.ClearSqxStream();
                this.DecrementTrackedStreamCount();

                await base.DisposeOpenSourceAsync(sourceInstance);
            }
        }

        /// <summary>
        /// Crops the stream to the definition's crop area, scaled to the stream's actual
        /// resolution. It returns without changes when the definition is not cropped, when the
        /// resolution is unknown or zero, or when the clipped crop is empty.
        /// </summary>
        private void ApplyCropping(ISqxSourceInstance sourceInstance)
        {
            if (sourceInstance.SourceDefinition is not ICroppedSourceDefinition croppedSourceDefinition)
            {
                return;
            }

            if (!TryGetResolution(sourceInstance.SqxStream, out var sourceSize))
            {
                return;
            }
            
            var min = sourceInstance.SqxStream.CroppingMinimum;
            // The stream's minimum crop size is passed so the scaled crop respects it. The result
            // is then clipped so it cannot extend past the source bounds.
            var rawCropping = this.croppingService.GetScaleCrop(sourceSize, croppedSourceDefinition, new Size(min.Width, min.Height));
            var crop = this.croppingService.ClipCropToSourceBounds(rawCropping, sourceSize);

            if (crop.IsEmpty)
            {
                return;
            }

            // The crop rectangle is set before cropping is enabled, so enabling never acts on a
            // stale rectangle.
            sourceInstance.SqxStream.Cropping = crop;
            sourceInstance.SqxStream.CroppingEnabled = true;
        }

        /// <summary>
        /// Reports success only for a resolution with non-zero width and height. A component error
        /// yields Size.Empty and false instead of throwing.
        /// </summary>
        private static bool TryGetResolution(ISqxStream? sqxStream, out Size sourceSize)
        {
            try
            {
                sourceSize = sqxStream.GetResolution();
                return !(sourceSize.Height.Equals(0) || sourceSize.Width.Equals(0));
            }
            catch (SqxComponentException)
            {
                sourceSize = Size.Empty;
                return false;
            }
        }
    }
}
