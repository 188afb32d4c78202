/*
 * Runs the life of opened source instances on the wall and reflects each step on the instance's
 * splash screen. OpenSource gives an instance a transient id and builds its splash on the UI
 * thread. Once the splash window handle is available, a position request carrying that handle goes
 * out through the socket server, and a preload request sends the window's launch details. Reply
 * messages (rendered, failed, closed) find instances by QuantSourceId, and desktop connect and
 * disconnect messages find them by DesktopId, among the instances held by the source instance
 * repository. Socket lost-connection and connected-and-validated events turn splash screens to a
 * warning. All splash text changes pass through SetSplashScreenDetails, which posts them to the UI
 * thread.
 */
namespace Server.Provider.Quant.Services
{
    using System;
    using System.Linq;
    using System.Windows.Threading;

    using global::Core.Language.Interface.Language;
    using global::Core.Utility;
    
    using Diagnostics.Logging;

    using global::Core.Infrastructure.Internals;

    using Server.Core.Interface.Repositories;
    using Server.Core.Interface.Services;
    using Server.Domain.Models.Sources.Definitions;
    using Server.Provider.Quant.Enums;
    using Server.Provider.Quant.Models;
    using Server.Provider.Quant.UserControls;
    using Server.Provider.Quant.ViewModels;
    using Server.Service.WebSocketServer.Core;

    using WallControlMessaging.Messages;

    public class QuantOpenSourcesRepository : IQuantOpenSourcesRepository, IQuantOpenSourceRepositoryMessageProcessor
    {
        /// <summary>
        /// Translation element for the failure texts picked by GetErrorMessageForFailedConnect. It
        /// is separate from translationElementName, so ids such as "0001" can be reused in both
        /// groups without clashing.
        /// </summary>
        private static readonly string QuantError = "QuantErrorMessages";

        private static readonly string ErrroApplicationDefaultText = "Connection failed.  The application is missing or invalid.";
        private static readonly string ErrroApplicationTranslationId = "0001";

        private static readonly string RejectedDefaultText = "Connection failed.  The Quant-user rejected sharing request.";
        private static readonly string RejectedTranslationId = "0002";

        private static readonly string ErrorQuantMissingDefaultText = "Connection failed.  The Quant-user is not online";
        private static readonly string ErrorQuantMissingTranslationId = "0003";

        private static readonly string ErrorOnHostDefaultText = "Window launch failed. The Quant-user cannot also be hosting the video wall";
        private static readonly string ErrorOnHostTranslationId = "0004";

        private static readonly string QuantErrorDefaultText = "Window launch failed. Internal error.";
        private static readonly string QuantErrorTranslationId = "0005";

        private static string connectingDefaultText = "Connecting...";
        private static string connectingTranslationId = "0001";

        private static string connectionLostDefaultText = "Connection Lost";
        private static string connectionLostTranslationId = "0004";

        private static string internalErrorDefaultText = "Internal Error";
        private static string internalErrorTranslationId = "0005";

        private static string originDefaultText = "Origin";
        private static string originTranslationId = "0003";

        private static string quantServerUnavailableDefaultText = "The Quant server is currently unavailable";
        private static string quantServerUnavailableTranslationId = "0006";

        private static string titleDefaultText = "Title";
        private static string titleTranslationId = "0002";

        private static string translationElementName = "QuantProvider";

        /// <summary>
        /// Builds two labelled lines from a title and a desktop name. For example, with the default
        /// texts, title "Report" and desktop "Desk-1" give "Title: Report\nOrigin: Desk-1".
        /// </summary>
        private static string sourceTitleDesktopStringFormat = "{0}: {1}\n{2}: {3}";

        private readonly IGlobalConfigService globalConfigService;

        private readonly IQuantAggregatedRepository quantAggregatedRepository;

        private readonly ISocketServer webSocketServer;

        private readonly ITranslate translation;

        private readonly ISourceInstanceRepository sourceInstanceRepository;

        private readonly IWpfUiThreadService wpfUiThreadService;

        /// <summary>
        /// Source ids handed out by OpenSource. The counter starts at 10000 and is incremented
        /// before use, so the first instance gets 10001. Reply messages carry this id as WhandleId.
        /// </summary>
        private int nextTransientSourceId;

        public QuantOpenSourcesRepository(
            IGlobalConfigService globalConfigService,
            IQuantAggregatedRepository quantAggregatedRepository,
            ISocketServer socketServer,
            ITranslate translation,
            ISourceInstanceRepository sourceInstanceRepository,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.globalConfigService = globalConfigService;
            this.quantAggregatedRepository = quantAggregatedRepository;
            this.webSocketServer = socketServer;
            this.translation = translation;
            this.sourceInstanceRepository = sourceInstanceRepository;
            this.wpfUiThreadService = wpfUiThreadService;

            this.webSocketServer.OnLostConnection += this.SocketServerOnOnLostConnection;
            this.webSocketServer.OnConnectedAndValidated += this.WebSocketServerOnOnConnectedAndValidated;
            this.nextTransientSourceId = 10000;
        }

        /// <summary>
        /// Lookups only see instances registered in sourceInstanceRepository. OpenSource returns
        /// its new instance without adding it there.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IQuantSourceInstance> QuantSourceInstances => this.sourceInstanceRepository.SourceInstances.OfType<IQuantSourceInstance>();

        /// <summary>
        /// Sends the preload request and ignores the result. PreloadQuantSource, by contrast, shows
        /// a warning when sending fails.
        /// </summary>
        public  void CarouselPreload(IQuantSourceInstance quantSourceInstance)
        {
            this.TrySendPreloadMessage(quantSourceInstance);
        }

        public IQuantSourceInstance OpenSource(IQuantSourceDefinition quantSourceDefinition)
        {
            // The view model is filled first so the splash screen created below can copy its
            // title, details and message type.
            var launchWindowViewModel = new QuantSourceViewModel
                                            {
                                                SplashTitle = this.translation.Element(
                                                    translationElementName,
                                                    connectingTranslationId,
                                                    connectingDefaultText),
                                                SplashDetails = this.GetSplashScreenSourceIdString(
                                                    quantSourceDefinition.WindowTitle,
                                                    quantSourceDefinition.DesktopName),
                                                SplashScreenMessageType = SplashScreenMessageType.Information,
                                            };

            // Pre-increment, so each call gets a new id even before the instance is built.
            this.nextTransientSourceId++;
            var quantSourceInstance = new QuantSourceInstance(quantSourceDefinition, launchWindowViewModel)
                                          {
                                              QuantSourceId = this.nextTransientSourceId
                                          };

            // Blocks until the UI thread has created and initialised the splash. SplashScreen is
            // therefore set when OpenSource returns and its caller uses the instance.
            this.wpfUiThreadService.RunOnUiThreadBlocking(
                () =>
                    {
                        quantSourceInstance.SplashScreen = new QuantSplashScreen
                        {
                            SplashDetails = launchWindowViewModel.SplashDetails,
                            SplashTitle = launchWindowViewModel.SplashTitle,
                            SplashScreenMessageType = launchWindowViewModel.SplashScreenMessageType,
                            QuantSourceInstance = quantSourceInstance,
                        };

                        // Inverted feature toggle: the leak fix is on unless the configuration
                        // sets DisableHwndHostLeakFix.
                        var enableHwndHostLeakFix = !this.globalConfigService.GlobalWallConfig.FeatureToggles.DisableHwndHostLeakFix;
                        quantSourceInstance.SplashScreen.Initialize(enableHwndHostLeakFix);

                        // Subscribed after Initialize. The handler sends the position request once
                        // the splash has a native handle.
                        quantSourceInstance.SplashScreen.HandleAvailable += this.OnQuantSplashScreenHandleAvailable;
                    });

            // Links the view model back to the instance only after the UI-thread work has
            // finished.
            launchWindowViewModel.QuantSourceInstance = quantSourceInstance;
            return quantSourceInstance;
        }

        public void CleanUpSource(IQuantSourceInstance quantSourceInstance)
        {
            // The close request goes out whether or not the instance is found below, and the send
            // result is not checked.
            var msg = new MsgWcCloseWindow(quantSourceInstance.QuantSourceId);
            this.webSocketServer.TrySend(msg);

            var instance = this.sourceInstanceRepository.SourceInstances.OfType<IQuantSourceInstance>().FirstOrDefault(s => s == quantSourceInstance);
            if (instance?.SplashScreen != null)
            {
                NativeDiagnostics.Log($"{nameof(this.CleanUpSource)}:{instance.QuantSourceId}: HandleAvailable = null");
                // Detaches the handle callback so a handle that becomes available later does not
                // trigger a position request for a cleaned-up source.
                instance.SplashScreen.HandleAvailable = null;
            }
        }

        public void ClientConnect(MsgWcDesktopConnected message)
        {
            NativeDiagnostics.TraceEnter();
            // Re-requests every instance shown for the desktop that has just connected.
            foreach (var quantSourceInstance in this.QuantSourceInstances.Where(q => q.DesktopId == message.DesktopId))
            {
                var wcSafeHandle = quantSourceInstance.SplashScreen.GetHandle();
                // Instances whose splash has no handle yet are skipped;
                // OnQuantSplashScreenHandleAvailable covers them once a handle appears.
                if (wcSafeHandle != null)
                {
                    // Resetting the flag lets a new failure message be shown again after this
                    // retry. Preload is sent before position, then the splash switches to
                    // connecting.
                    quantSourceInstance.WindowFailedToOpen = false;
                    this.TrySendPreloadMessage(quantSourceInstance);
                    this.TrySendOpenSource(wcSafeHandle.DangerousGetHandle(), quantSourceInstance);
                    this.UpdateSplashToConnecting(quantSourceInstance);
                }
            }
        }

        public void ClientDisconnect(MsgWcDesktopDisconnected message)
        {
            foreach (var quantSourceInstance in this.QuantSourceInstances.Where(x => x.DesktopId == message.DesktopId))
            {
                this.UpdateSplashToLostSourceConnection(quantSourceInstance);
            }
        }

        public void ProcessPositionWindowRenderedResponse(MsgWcResponsePositionWindowRendered message)
        {
            NativeDiagnostics.TraceEnter();
            // WhandleId in replies is the QuantSourceId assigned by OpenSource.
            var quantSourceInstance = this.QuantSourceInstances.FirstOrDefault(q => q.QuantSourceId == message.WhandleId);
            if (quantSourceInstance == null)
            {
                return;
            }

            // The rendered window may carry a different SwIdStr than the instance knows. In that
            // case the aggregated repository updates the definition to the new id.
            if (quantSourceInstance.SourceWindowId != message.SwIdStr)
            {
                var quantSourceDefinition = (IQuantSourceDefinition)quantSourceInstance.SourceDefinition;
                this.quantAggregatedRepository.UpdateQuantSourceFromRenderedWindow(quantSourceDefinition, message.SwIdStr);
            }

            // The splash text is cleared before the render window handle is attached as its child.
            this.SetNoWarningScreenText(quantSourceInstance.SplashScreen);

            quantSourceInstance.SplashScreen.SetChildWindow(new IntPtr(message.RenderHwnd));
        }

        public void WindowFailedToOpen(MsgWcRequestSourceWindowFailed message)
        {
            NativeDiagnostics.TraceEnter();
            var quantSourceInstance = this.QuantSourceInstances.FirstOrDefault(q => q.QuantSourceId == message.WhandleId);
            if (quantSourceInstance == null)
            {
                return;
            }

            // The close request is sent on every failure reply, even repeated ones. Only the first
            // failure changes the splash, until ClientConnect clears WindowFailedToOpen.
            var msg = new MsgWcCloseWindow(message.WhandleId);
            this.webSocketServer.TrySend(msg);

            if (quantSourceInstance.WindowFailedToOpen)
            {
                return;
            }

            NativeDiagnostics.Log("WindowFailedToOpen,show failed to open message");
            quantSourceInstance.WindowFailedToOpen = true;

            // For example, ScOffline and LostConnectionToSc both give the "not online" text, and
            // the details show the same two-line title and origin as the initial splash.
            var errorMessage = this.GetErrorMessageForFailedConnect(message.ErrorCode);
            var windowTitle = this.GetSplashScreenSourceIdString(quantSourceInstance.QuantSourceWindow.Title, quantSourceInstance.QuantSourceWindow.DesktopName);
            this.SetSplashScreenDetails(quantSourceInstance.SplashScreen, errorMessage, windowTitle, SplashScreenMessageType.Warning);
        }

        public void WindowHasBeenClosed(MsgWcCloseWindow message)
        {
            var quantSourceInstance = this.GetInstanceBySourceId(message.WhandleId);
            if (quantSourceInstance == null)
            {
                return;
            }

            this.UpdateSplashToLostSourceConnection(quantSourceInstance);
        }

        private void OnQuantSplashScreenHandleAvailable(IntPtr windowHandle, IQuantSourceInstance quantSourceInstance)
        {
            NativeDiagnostics.TraceEnter();
            // When the position request cannot be sent, the splash shows the connection-lost and
            // server-unavailable warning instead of waiting.
            if (this.TrySendOpenSource(windowHandle, quantSourceInstance))
            {
                return;
            }

            var methodName = nameof(this.OnQuantSplashScreenHandleAvailable);
            NativeDiagnostics.Log($"{methodName}, sourceId:{quantSourceInstance.QuantSourceId}, windowHandle:{windowHandle}");

            var connectionLostTranslation = this.translation.Element(translationElementName, connectionLostTranslationId, connectionLostDefaultText);

            var serverUnavailableTranslation = this.translation.Element(translationElementName, quantServerUnavailableTranslationId, quantServerUnavailableDefaultText);
            this.SetSplashScreenDetails(
                quantSourceInstance.SplashScreen,
                connectionLostTranslation,
                serverUnavailableTranslation,
                SplashScreenMessageType.Warning);
        }

        private void SetNoWarningScreenText(QuantSplashScreen screen)
        {
            NativeDiagnostics.TraceEnter();
            // Empty title and details with Information type leave the splash without visible text.
            this.SetSplashScreenDetails(screen, string.Empty, string.Empty, SplashScreenMessageType.Information);
        }

        private void SocketServerOnOnLostConnection(object sender, EventArgs eventArgs)
        {
            NativeDiagnostics.TraceEnter();
            foreach (var quantSourceInstance in this.QuantSourceInstances)
            {
                // Both texts are looked up again for each instance. Every instance gets the same
                // warning.
                var connectionLostTranslation = this.translation.Element(translationElementName, connectionLostTranslationId, connectionLostDefaultText);
                var serverUnavailableTranslation = this.translation.Element(translationElementName, quantServerUnavailableTranslationId, quantServerUnavailableDefaultText);
                this.SetSplashScreenDetails(
                    quantSourceInstance.SplashScreen,
                    connectionLostTranslation,
                    serverUnavailableTranslation,
                    SplashScreenMessageType.Warning);
            }
        }

        private bool TrySendOpenSource(IntPtr windowHandle, IQuantSourceInstance quantSourceInstance)
        {
            NativeDiagnostics.Log($"{nameof(this.TrySendOpenSource)}, sourceId:{quantSourceInstance.QuantSourceId}, windowHandle:{windowHandle}");

            var msg = new MsgWcRequestPositionWindow(quantSourceInstance.QuantSourceId, windowHandle);
            var success = this.webSocketServer.TrySend(msg);
            return success;
        }

        private bool TrySendPreloadMessage(IQuantSourceInstance quantSourceInstance)
        {
            // Launch details are read from the concrete class's
            // SourceDefinition.QuantSourceWindow. The transient QuantSourceId lets replies be
            // matched back to this instance.
            var instance = (QuantSourceInstance)quantSourceInstance;
            NativeDiagnostics.TraceEnter();
            NativeDiagnostics.Log($"{nameof(TrySendPreloadMessage)}:{instance.QuantSourceId}");
            WallControlMessage msg = new MsgWcRequestSourceWindow(
                instance.QuantSourceId,
                instance.SourceDefinition.QuantSourceWindow.ScDId,
                instance.SourceDefinition.QuantSourceWindow.ScId,
                instance.SourceDefinition.QuantSourceWindow.PreloadId,
                instance.SourceDefinition.QuantSourceWindow.FullExePath,
                instance.SourceDefinition.QuantSourceWindow.FullFilePath,
                instance.SourceDefinition.QuantSourceWindow.Title,
                instance.SourceDefinition.QuantSourceWindow.AreaUnscaled_rDuVmm);

            var success = this.webSocketServer.TrySend(msg);
            return success;
        }

        /// <summary>
        /// When the send succeeds, the instance is attached to its splash. When sending fails, a
        /// connection warning is shown. OverflowException and FormatException raised while building
        /// or sending show an internal error and are logged; other exceptions propagate to the
        /// caller.
        /// </summary>
        public void PreloadQuantSource(IQuantSourceInstance quantSourceInstance)
        {
            var splashScreen = quantSourceInstance.SplashScreen;

            NativeDiagnostics.Log($"{nameof(PreloadQuantSource)}:{quantSourceInstance.QuantSourceId}");

            try
            {
                var success = this.TrySendPreloadMessage(quantSourceInstance);
                if (success)
                {
                    splashScreen.QuantSourceInstance = quantSourceInstance;
                }
                else
                {
                    var connectionLostTranslation = this.translation.Element(translationElementName, connectionLostTranslationId, connectionLostDefaultText);

                    var serverUnavailableTranslation =
                        this.translation.Element(translationElementName, quantServerUnavailableTranslationId, quantServerUnavailableDefaultText);
                    this.SetSplashScreenDetails(
                        splashScreen,
                        connectionLostTranslation,
                        serverUnavailableTranslation,
                         SplashScreenMessageType.Warning);
                }
            }
            catch (OverflowException ex)
            {
                var errorTranslation = this.translation.Element(translationElementName, internalErrorTranslationId, internalErrorDefaultText);
                this.SetSplashScreenDetails(splashScreen, errorTranslation, string.Empty, SplashScreenMessageType.Error);
                NativeDiagnostics.Exception(ex, nameof(PreloadQuantSource));
            }
            catch (FormatException ex)
            {
                var errorTranslation = this.translation.Element(translationElementName, internalErrorTranslationId, internalErrorDefaultText);
                this.SetSplashScreenDetails(splashScreen, errorTranslation, string.Empty, SplashScreenMessageType.Error);
                NativeDiagnostics.Exception(ex, nameof(PreloadQuantSource));
            }
        }

        private void UpdateSplashToLostSourceConnection(IQuantSourceInstance quantSourceInstance)
        {
            NativeDiagnostics.TraceEnter();
            // Instances without a splash are skipped, since there is nothing to update.
            if (quantSourceInstance.SplashScreen == null)
            {
                return;
            }

            NativeDiagnostics.Log($"{nameof(this.UpdateSplashToLostSourceConnection)}:DesktopId:{quantSourceInstance.DesktopId}, SourceId:{quantSourceInstance.QuantSourceId}");
            var errorTransaltion = this.translation.Element(translationElementName, connectionLostTranslationId, connectionLostDefaultText);

            // Same two-line text that GetSplashScreenSourceIdString builds, as in the format
            // example above.
            var titleInformation = string.Format(
                sourceTitleDesktopStringFormat,
                this.translation.Element(translationElementName, titleTranslationId, titleDefaultText),
                quantSourceInstance.QuantSourceWindow.Title,
                this.translation.Element(translationElementName, originTranslationId, originDefaultText),
                quantSourceInstance.QuantSourceWindow.DesktopName);

            this.SetSplashScreenDetails(
                quantSourceInstance.SplashScreen,
                errorTransaltion,
                titleInformation,
                SplashScreenMessageType.Warning);
        }

        private void UpdateSplashToConnecting(IQuantSourceInstance quantSourceInstance)
        {
            NativeDiagnostics.Log($"{nameof(this.UpdateSplashToConnecting)}:DesktopId:{quantSourceInstance.DesktopId}, SourceId:{quantSourceInstance.QuantSourceId}");

            // Shows "Connecting..." with the title and origin lines while the retry sent by
            // ClientConnect is in flight.
            var connectingTranslationName = this.translation.Element(translationElementName, connectingTranslationId, connectingDefaultText);

            var windowTitle = string.Format(
                sourceTitleDesktopStringFormat,
                this.translation.Element(translationElementName, titleTranslationId, titleDefaultText),
                quantSourceInstance.QuantSourceWindow.Title,
                this.translation.Element(translationElementName, originTranslationId, originDefaultText),
                quantSourceInstance.QuantSourceWindow.DesktopName);

            this.SetSplashScreenDetails(
                quantSourceInstance.SplashScreen,
                connectingTranslationName,
                windowTitle,
                SplashScreenMessageType.Information);
        }

        private string GetSplashScreenSourceIdString(string title, string desktopName)
        {
            return string.Format(
                sourceTitleDesktopStringFormat,
                this.translation.Element(translationElementName, titleTranslationId, titleDefaultText),
                title,
                this.translation.Element(translationElementName, originTranslationId, originDefaultText),
                desktopName);
        }

        /// <summary>
        /// After the server connects and validates, each concrete QuantSourceInstance shows
        /// lost-connection. Its splash changes again only when a later message such as
        /// ClientConnect or a rendered reply arrives for it.
        /// </summary>
        private void WebSocketServerOnOnConnectedAndValidated(object sender, EventArgs eventArgs)
        {
            foreach (var quantSourceInstance in this.sourceInstanceRepository.SourceInstances.OfType<QuantSourceInstance>())
            {
                this.UpdateSplashToLostSourceConnection(quantSourceInstance);
            }
        }

        /// <summary>
        /// Maps the failure code to a translated text. FailedToLaunch and ApplicationInvalid share
        /// one text, ScOffline and LostConnectionToSc share another, and any code not listed falls
        /// to the generic internal-error text.
        /// </summary>
        private string GetErrorMessageForFailedConnect(RequestSourceWindowErrorCode error)
        {
            string errorText;
            switch (error)
            {
                case RequestSourceWindowErrorCode.FailedToLaunch:
                case RequestSourceWindowErrorCode.ApplicationInvalid:
                    errorText = this.translation.Element(QuantError, ErrroApplicationTranslationId, ErrroApplicationDefaultText);
                    break;

                case RequestSourceWindowErrorCode.UserRefused:
                    errorText = this.translation.Element(QuantError, RejectedTranslationId, RejectedDefaultText);
                    break;

                case RequestSourceWindowErrorCode.ScOffline:
                case RequestSourceWindowErrorCode.LostConnectionToSc:
                    errorText = this.translation.Element(QuantError, ErrorQuantMissingTranslationId, ErrorQuantMissingDefaultText);
                    break;

                case RequestSourceWindowErrorCode.ScIsVideoWall:
                    errorText = this.translation.Element(QuantError, ErrorOnHostTranslationId, ErrorOnHostDefaultText);
                    break;

                default:
                    errorText = this.translation.Element(QuantError, QuantErrorTranslationId, QuantErrorDefaultText);
                    break;
            }

            NativeDiagnostics.Log($"Quant Source Failed to open with: {error}");
            return errorText;
        }

        private void SetSplashScreenDetails(QuantSplashScreen splashScreen,
            string title,
            string details,
            SplashScreenMessageType messageType)
        {
            // Non-blocking: the three properties are set later on the UI thread, so callers return
            // before the splash shows the new text.
            this.wpfUiThreadService.RunOnUiThread(() =>
                {
                    splashScreen.SplashTitle = title;
                    splashScreen.SplashDetails = details;
                    splashScreen.SplashScreenMessageType = messageType;
                });
        }

        private IQuantSourceInstance GetInstanceBySourceId(int quantSourceId)
        {
            return this.QuantSourceInstances.FirstOrDefault(q => q.QuantSourceId == quantSourceId);
        }
    }
}
