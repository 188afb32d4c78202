/*
 * Runs the server's startup in a fixed order. It reads branding, configures logging, parses
 * command-line switches, checks single instance and licence, and initialises the main window on
 * the UI thread. It then brings up storage, configuration, security, display control, media,
 * providers and streams, runs the legacy migrations, starts the web API and discovery, and finally
 * starts enabled streams, auto-start walls and collaboration. An AbortApplicationStartupException
 * ends startup through the shutdown service, and any other exception is logged and rethrown. A
 * process-wide handler logs crashes, releases the single-instance mutex and shuts the WPF
 * application down.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using NLog;

using Castle.Windsor;

using DesktopServer.Collaboration.Service.Interfaces;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.ProviderConfiguration.Services;
using DesktopServer.Core.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.DiagSuite.Services;
using DesktopServer.DisplayControl.Interface.Services;
using DesktopServer.DisplayControl.Services;
using DesktopServer.Domain.Services;
using DesktopServer.Infrastructure.Interfaces;
using DesktopServer.SQXStreamServer.Interface.Services;
using DesktopServer.Security.Interface.Services;
using DesktopServer.ServerOverview.ViewModels;
using DesktopServer.Service.Interface.Services;
using DesktopServer.ServiceReference.Services;
using DesktopServer.Services;
using DesktopServer.Services.Interfaces;
using DesktopServer.Sources.Services;
using DesktopServer.Views.Interfaces;
using DesktopServer.WebAPI.Services;

using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;

using Core.Infrastructure.Internals;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;

using Shared.Branding.Infrastructure;

namespace DesktopServer.Infrastructure
{
    internal sealed class Bootstrapper : IBootstrapper
    {
        private readonly IAdministrationServiceClient administrationServiceClient;
        private readonly IAggregateProviderConfigInitialisationService aggregateProviderConfigInitialisationService;
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly ISolletroDesktopService solletroDesktopService;
        private readonly Shared.Data.Interfaces.IDocumentStoreHolder documentStoreHolder;
        private readonly IGlobalConfigRepository globalConfigRepository;
        private readonly IInitialiseSecurityAdminService initialiseSecurityAdminService;
        private readonly ILegacyStoreFileMigrationCoordinator legacyStoreFileMigrationCoordinator;
        private readonly ILegacyTagMigrationService legacyTagMigrationService;
        private readonly ILicenseService licenseService;
        private readonly ILoggingConfigurationService loggingConfigurationService;
        private readonly IMainWindow mainWindow;
        private readonly IMediaService mediaService;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IMutexService mutexService;
        private readonly IRgbSourceInitialisationService rgbSourceInitialisationService;
        private readonly IShutdownService shutdownService;
        private readonly IWallConfigService wallConfigService;
        private readonly IDiscoveryServiceController discoveryServiceController;
        private readonly IWallDiscoveryService wallDiscoveryService;
        private readonly IWallManagementService wallManagementService;
        private readonly IWallProcessBuilder wallProcessBuilder;
        private readonly IWallCollaborationServiceController wallCollaborationServiceController;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly ISecurityServerService securityServerService;
        private readonly IServerOverviewPopupViewModel serverOverviewPopupViewModel;
        private readonly IServerOverviewWindowViewModel serverOverviewWindowViewModel;
        private readonly IDisplayControlService displayControlService;
        private readonly IDisplayPowerStateService displayPowerStateService;
        private readonly IDisplayPowerLevelService displayPowerLevelService;
        private readonly IDisplayPowerStateOnDemandService displayPowerStateOnDemandService;
        private readonly IPropertyUpdateService propertyUpdateService;
        private readonly IWebApiControlService webApiControlService;
        private readonly IDiagSuiteAlarmService diagSuiteAlarmService;
        private readonly IToolbarFlashSuppressionService toolbarFlashSuppressionService;
        private readonly ILegacyTemplateService legacyTemplateService;
        private readonly IGlobalTemplateService globalTemplateService;
        private readonly IRgbStreamControllerService streamControllerService;
        private readonly ISqxDecodeLimitsService sqxDecodeLimitsService;
        /// <summary>
        /// Set from the branding strings at the start of GoAsync and passed to the logging
        /// configuration; it is null until then.
        /// </summary>
        private string oemApplicationName;

        /// <summary>
        /// Only stores the services; no startup work happens until GoAsync is called.
        /// </summary>
        public Bootstrapper(IAdministrationServiceClient administrationServiceClient,
            IAggregateProviderConfigInitialisationService aggregateProviderConfigInitialisationService,
            IBrandingBootstrapper brandingBootstrapper,
            IDiscoveryServiceController discoveryServiceController,
            ISolletroDesktopService solletroDesktopService,
            Shared.Data.Interfaces.IDocumentStoreHolder documentStoreHolder,
            IDiagSuiteAlarmService diagSuiteAlarmService,
            IDisplayControlService displayControlService,
            IGlobalConfigRepository globalConfigRepository,
            IGlobalTemplateService globalTemplateService,
            IInitialiseSecurityAdminService initialiseSecurityAdminService,
            ILegacyStoreFileMigrationCoordinator legacyStoreFileMigrationCoordinator,
            ILegacyTagMigrationService legacyTagMigrationService,
            ILegacyTemplateService legacyTemplateService,
            ILicenseService licenseService,
            ILoggingConfigurationService loggingConfigurationService,
            IMainWindow mainWindow,
            IMediaService mediaService,
            IMessageBoxWrapper messageBoxWrapper,
            IMutexService mutexService,
            IRgbSourceInitialisationService rgbSourceInitialisationService,
            ISecurityServerService securityServerService,
            IServerOverviewPopupViewModel serverOverviewPopupViewModel,
            IServerOverviewWindowViewModel serverOverviewWindowViewModel,
            IShutdownService shutdownService,
            IToolbarFlashSuppressionService toolbarFlashSuppressionService,
            IWallCollaborationServiceController wallCollaborationServiceController,
            IWallConfigService wallConfigService,
            IWallDiscoveryService wallDiscoveryService,
            IWallManagementService wallManagementService,
            IWallProcessBuilder wallProcessBuilder,
            IWpfUiThreadService wpfUiThreadService,
            IDisplayPowerStateService displayPowerStateService,
            IDisplayPowerLevelService displayPowerLevelService,
            IDisplayPowerStateOnDemandService displayPowerStateOnDemandService,
            IPropertyUpdateService propertyUpdateService,
            IWebApiControlService webApiControlService,
            IRgbStreamControllerService streamControllerService,
            ISqxDecodeLimitsService sqxDecodeLimitsService)
        {
            this.administrationServiceClient = administrationServiceClient;
            this.aggregateProviderConfigInitialisationService = aggregateProviderConfigInitialisationService;
            this.brandingBootstrapper = brandingBootstrapper;
            this.solletroDesktopService = solletroDesktopService;
            this.documentStoreHolder = documentStoreHolder;
            this.globalConfigRepository = globalConfigRepository;
            this.initialiseSecurityAdminService = initialiseSecurityAdminService;
            this.legacyStoreFileMigrationCoordinator = legacyStoreFileMigrationCoordinator;
            this.legacyTagMigrationService = legacyTagMigrationService;
            this.licenseService = licenseService;
            this.loggingConfigurationService = loggingConfigurationService;
            this.mainWindow = mainWindow;
            this.mediaService = mediaService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.mutexService = mutexService;
            this.rgbSourceInitialisationService = rgbSourceInitialisationService;
            this.securityServerService = securityServerService;
            this.serverOverviewPopupViewModel = serverOverviewPopupViewModel;
            this.serverOverviewWindowViewModel = serverOverviewWindowViewModel;
            this.shutdownService = shutdownService;
            this.wallConfigService = wallConfigService;
            this.discoveryServiceController = discoveryServiceController;
            this.wallDiscoveryService = wallDiscoveryService;
            this.wallManagementService = wallManagementService;
            this.wallProcessBuilder = wallProcessBuilder;
            this.wallCollaborationServiceController = wallCollaborationServiceController;
            this.wpfUiThreadService = wpfUiThreadService;
            this.initialiseSecurityAdminService = initialiseSecurityAdminService;
            this.displayControlService = displayControlService;
            this.displayPowerStateService = displayPowerStateService;
            this.displayPowerLevelService = displayPowerLevelService;
            this.displayPowerStateOnDemandService = displayPowerStateOnDemandService;
            this.propertyUpdateService = propertyUpdateService;
            this.webApiControlService = webApiControlService;
            this.diagSuiteAlarmService = diagSuiteAlarmService;
            this.toolbarFlashSuppressionService = toolbarFlashSuppressionService;
            this.legacyTemplateService = legacyTemplateService;
            this.globalTemplateService = globalTemplateService;
            this.streamControllerService = streamControllerService;
            this.sqxDecodeLimitsService = sqxDecodeLimitsService;
        }

        public async Task GoAsync(IWindsorContainer container, string[] args)
        {
            // Subscribed before any step that could fail, so unhandled exceptions on any thread
            // from here on reach CurrentDomain_UnhandledException.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            try
            {
                // Read before logging is configured because ConfigureLogging takes the OEM
                // application tag as an argument.
                oemApplicationName = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

                // Logging is set up next so the log lines from every later step, including those
                // in the catch blocks, go through this application's configuration.
                loggingConfigurationService.ConfigureLogging(LoggedApplication.DesktopServer, oemApplicationName, "");
                Logger.Info("=== Desktop Server bootstrap started ===");

                NativeDiagnostics.LogEnvironmentalData();

                // Must run before the test-crash check below, because the -dptestcrash switch is
                // what sets NativeDiagnostics.IsTestCrashEnabled.
                ProcessCommandLineArguments(args);

                if (NativeDiagnostics.IsTestCrashEnabled)
                {
                    // A deliberate crash. NotImplementedException is not an
                    // AbortApplicationStartupException, so it takes the general catch and is
                    // logged as fatal and rethrown.
                    throw new NotImplementedException("Intended crash invoked by user");
                }

                // The single-instance and licence checks come before the window or any service is
                // initialised.
                await mutexService.VerifySingleInstanceAsync();
                licenseService.VerifyProductLicense();

                // mainWindow.Initialise is run on the WPF UI thread; the await resumes only when
                // that call's task completes, before any storage or service starts.
                await wpfUiThreadService.RunOnUiThreadBlockingClientAsync(() =>
                {
                    mainWindow.Initialise();
                });

                // From here each awaited initialisation finishes before the next begins. Later
                // services therefore start after the administration client, document store, global
                // configuration, templates and security server are already initialised.
                await administrationServiceClient.InitialiseAsync();
                await documentStoreHolder.InitialiseAsync();

                await globalConfigRepository.InitialiseAsync();

                await globalTemplateService.InitialiseAsync();

                await securityServerService.InitialiseAsync();

                // Each power and property service is cast to the awaitable-operations interface
                // and handed to displayControlService together. The as cast yields null for any
                // service that does not implement that interface.
                IDisplayControlAwaitableOperationsService[] operationsServices = new[]
                {
                    displayPowerStateService as IDisplayControlAwaitableOperationsService,
                    displayPowerLevelService as IDisplayControlAwaitableOperationsService,
                    displayPowerStateOnDemandService as IDisplayControlAwaitableOperationsService,
                    propertyUpdateService as IDisplayControlAwaitableOperationsService
                };

                displayControlService.Initialise(operationsServices);

                solletroDesktopService.Initialise();
                diagSuiteAlarmService.Initialise();

                await wallConfigService.InitialiseAsync();

                initialiseSecurityAdminService.Initialise();

                await mediaService.InitialiseAsync();
                await aggregateProviderConfigInitialisationService.InitialiseAsync();

                // Licence decode limits are applied after VerifyProductLicense has run and before
                // the stream controller is initialised.
                sqxDecodeLimitsService.SetLicenseLimits();

                // The stream controller is only initialised here; streams are started near the
                // end, after discovery, the overview window and the toolbar hook are set up.
                await streamControllerService.InitialiseAsync();

                await rgbSourceInitialisationService.InitialiseAsync();

                // The three migrations run one after another, after all stores and services above
                // are initialised and before the web API starts.
                await legacyStoreFileMigrationCoordinator.MigrateLegacyStoreFilesAsync();
                await legacyTagMigrationService.MigrateLegacyTagsAsync();
                await legacyTemplateService.MigrateTemplatesAsync();

                // Starts the web API and updates legacy wall information on a thread-pool thread.
                // The outer await keeps the bootstrap waiting until both finish, and an exception
                // from either reaches the catch blocks below.
                await Task.Run(async () =>
                    {
                        await webApiControlService.StartAsync();

                        wallManagementService.UpdateAllLegacyWallInformation();
                    });

                discoveryServiceController.LaunchService();

                // The overview window view model is initialised before the popup is told that
                // initialisation is complete.
                serverOverviewWindowViewModel.Initialise();
                serverOverviewPopupViewModel.InitialisationComplete = true;

                toolbarFlashSuppressionService.InstallHook();

                // Enabled streams start before walls auto-start, and the collaboration service is
                // started last.
                await streamControllerService.StartAllEnabledStreamsAsync();

                wallManagementService.AutoStartWalls();
                wallCollaborationServiceController.StartCollaborationService();
            }
            catch (AbortApplicationStartupException e)
            {
                // This exception indicates a condition was reached which means we should shutdown the application as soon as possible with a failed status.
                Logger.Fatal(e, "Aborting bootstrap process due to AbortApplicationStartupException, Exception: " + e.Message);
                // Shuts down through the shutdown service and returns without rethrowing. The
                // caller therefore sees a completed task, and the bootstrap-complete line is never
                // logged.
                await shutdownService.ShutdownAsync();
                return;
            }
            catch (Exception ex)
            {
                // With a debugger attached, execution breaks at the failure before logging, so the
                // exception can be inspected where it happened.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                Logger.Fatal(ex, "Aborting bootstrap process due to Unhandled Exception, Exception: " + ex.Message);

                // A bare throw keeps the original stack trace and faults the returned task,
                // leaving the caller to handle the exception.
                throw;
            }

            // Reached only when every step above has succeeded.
            Logger.Info("=== Desktop Server bootstrap complete ===");
        }

        /// <summary>
        /// Uses the same shutdown path as the aborted-startup case, exposed so the caller can
        /// trigger it.
        /// </summary>
        public async Task PerformShutdownAsync()
        {
            await shutdownService.ShutdownAsync();
        }

        /// <summary>
        /// Each switch is matched exactly and case-sensitively against every argument. Unknown
        /// arguments are ignored and switches combine, e.g. "-debugwalls -holdwalls" adds both wall
        /// flags.
        /// </summary>
        private void ProcessCommandLineArguments(string[] args)
        {
            if (args.Any(x => x == "-hold"))
            {
                // Shows the current process id so a debugger can be attached at this point, which
                // comes before the mutex and licence checks.
                messageBoxWrapper.Show($"Application Paused: Attach Debugger to PID: [ {Process.GetCurrentProcess().Id} ]", "Desktop Server", MessageBoxButton.OK);
            }
            if (args.Any(x => x == "-debugwalls"))
            {
                // These flags are only recorded on the wall process builder; nothing in this class
                // applies them.
                wallProcessBuilder.AddWallStartupFlag(WallStartupFlags.DebugWalls);
            }
            if (args.Any(x => x == "-holdwalls"))
            {
                wallProcessBuilder.AddWallStartupFlag(WallStartupFlags.HoldWalls);
            }
            if (args.Any(x => x == "-dptestcrash"))
            {
                NativeDiagnostics.IsTestCrashEnabled = true;
            }
        }

        /// <summary>
        /// A place to trap any unhandled exceptions
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logging is tried first, and the finally block releases the mutex and shuts the
            // application down even if logging throws.
            try
            {
                loggingConfigurationService.HandleUnhandledException(e);
            }
            finally
            {
                mutexService.ReleaseMutex();

                // Application.Current is null when no WPF application exists, and the
                // null-conditional skips the shutdown in that case.
                Application.Current?.Shutdown();
            }
        }

        /// <summary>
        /// NLog logger named after this class and shared by all instances.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
    }
}
