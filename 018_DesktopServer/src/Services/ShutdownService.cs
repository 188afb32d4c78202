/*
 * Stops the server's subsystems in a fixed sequence, then shuts down the WPF application, and runs
 * the sequence at most once. A lock guards the check-and-set of ShutdownInProgress, so concurrent
 * or repeated calls return immediately after the first. The flag is never cleared. Each step is
 * awaited or completes before the next begins. The instance mutex is released next to last, and
 * the application wrapper's Shutdown runs last, blocking on the UI thread.
 */
using System;
using Core.Infrastructure.Internals;
using Core.Utility.Interfaces;
using DesktopServer.Collaboration.Service.Interfaces;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.DisplayControl.Interface.Services;
using DesktopServer.Service.Interface.Services;
using DesktopServer.Services.Interfaces;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.WebAPI.Services;
using System.Threading.Tasks;

// ReSharper disable InconsistentNaming

namespace DesktopServer.Services
{
    internal sealed class ShutdownService : IShutdownService
    {
        private readonly IApplicationCurrentWrapper applicationCurrentWrapper;
        private readonly IMutexService mutexService;
        private readonly IWallCollaborationServiceController wallCollaborationServiceController;
        private readonly IDiscoveryServiceController discoveryServiceController;
        private readonly IWallManagementService wallManagementService;
        private readonly IWebApiControlService webApiControlService;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IDisplayControlService displayControlService;
        private readonly IToolbarFlashSuppressionService toolbarFlashSuppressionService;
        private readonly IRgbStreamControllerService rgbStreamControllerService;
        private readonly ISqxDecodeLimitsService sqxDecodeLimitsService;
        /// <summary>
        /// Lock target for the ShutdownInProgress check-and-set. The lock covers only that check,
        /// because await is not allowed inside a lock block.
        /// </summary>
        private readonly object synchronisationObject = new object();


        public ShutdownService(IApplicationCurrentWrapper applicationCurrentWrapper,
            IDisplayControlService displayControlService,
            IMutexService mutexService,
            ISqxDecodeLimitsService sqxDecodeLimitsService,
            IToolbarFlashSuppressionService toolbarFlashSuppressionService,
            IWallCollaborationServiceController wallCollaborationServiceController,
            IDiscoveryServiceController discoveryServiceController,
            IWallManagementService wallManagementService,
            IWebApiControlService webApiControlService,
            IWpfUiThreadService wpfUiThreadService,
            IRgbStreamControllerService rgbStreamControllerService)
        {
            this.applicationCurrentWrapper = applicationCurrentWrapper;
            this.mutexService = mutexService;
            this.wallCollaborationServiceController = wallCollaborationServiceController;
            this.discoveryServiceController = discoveryServiceController;
            this.wallManagementService = wallManagementService;
            this.webApiControlService = webApiControlService;
            this.wpfUiThreadService = wpfUiThreadService;
            this.displayControlService = displayControlService;
            this.toolbarFlashSuppressionService = toolbarFlashSuppressionService;
            this.rgbStreamControllerService = rgbStreamControllerService;
            
            this.sqxDecodeLimitsService = sqxDecodeLimitsService;
        }

        /// <summary>
        /// Set once by ShutdownAsync and never reset, so other code can observe that shutdown has
        /// begun.
        /// </summary>
        public bool ShutdownInProgress { get; private set; }

        public async Task ShutdownAsync()
        {
            // Without the lock, two racing callers could both read false and run the whole
            // sequence twice.
            lock (synchronisationObject)
            {
                if (ShutdownInProgress)
                    return;

                ShutdownInProgress = true;
            }
            
            // There is no try/catch around these steps. An exception from any step propagates and
            // skips every later step, including the mutex release and the application Shutdown.
            await rgbStreamControllerService.StopAllStreamsAsync();
            await wallManagementService.StopAllWallsAsync();
            wallCollaborationServiceController.StopCollaborationService();
            discoveryServiceController.CloseService();
            await webApiControlService.StopAsync();
            toolbarFlashSuppressionService.UninstallHook();
            await displayControlService.DisconnectDisplaysAsync();
            // The RGB stream controller is disposed only after displays disconnect, even though
            // its streams were stopped first.
            await rgbStreamControllerService.DisposeAsync();
            sqxDecodeLimitsService.Dispose();
            // The single-instance mutex is released before the application shuts down. Failures
            // are logged inside ReleaseMutexAsync, not thrown.
            await mutexService.ReleaseMutexAsync();

            // Runs synchronously on the UI thread as the final step.
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                applicationCurrentWrapper.Shutdown();
            });
        }
    }
}
