/*
 * Starts the wall server process in a fixed order and handles both startup failures and
 * process-wide crashes. GoAsync registers an unhandled-exception handler, then brings up
 * configuration, identity, repositories, providers, layouts, security and network services one
 * after another. Each step relies on state set by earlier ones, such as the wall id parsed from
 * the command line and the wall config loaded with it. Checks that must stop startup throw
 * AbortApplicationStartupException, which GoAsync turns into an orderly shutdown; any other
 * exception is logged and rethrown. The unhandled-exception handler acts only once per process: it
 * releases the single-instance mutex and shuts the WPF application down.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Core.Utility.Operations;
using Server.Core.Interfaces;
using Server.Core.Interface.Services;
using Server.Core.Interface.Repositories;
using Server.Data.Interface;
using Server.Domain.Models;
using Server.Provider.BrowserControl.Interfaces;
using Server.Provider.SQX.Audio.Services;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Authorisation.Initialization;
using Server.Service.WallController.Operations.Banners;
using Server.Service.WallController.Operations.Carousel;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.Service.WallController.Operations.OSD;
using Server.ServiceReference;
using Server.WebAPI;
using Shared.Data.Interfaces;
using Shared.Licensing.Interface;
using Shared.Licensing.Interface.Services;
using Shared.Sources.Interfaces;
using Shared.Sources.Services;
using NativeAPIs.BannersEasy.Factories;
using Diagnostics.Logging;
using Diagnostics.Logging.Services;
using Castle.MicroKernel;

namespace Server.Core.Services
{
	internal class ServerBootstrapper : IServerBootstrapper
	{
			   private readonly IProviderRepository providerRepository;
			   private readonly IAudioSessionManager audioSessionManager;
			   private readonly IBrowserControlService browserControlService;
			private readonly ICommandLineArgumentProcessor commandLineArgumentProcessor;
			private readonly IDisplayDriverCheck displayDriverCheck;
			private readonly IDocumentStoreHolder documentStoreHolder;
    		private readonly IEventLogger eventLogger;
			private readonly IFontInformationRepository fontInformationRepository;
			private readonly IGlobalConfigService globalConfigService;
			private readonly IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler;
			private readonly ILayoutRepository layoutRepository;
            private readonly ILicensing licensing;
			   private readonly ILoggingConfigurationService loggingConfigurationService;
			   private readonly IMessageBoxWrapper messageBoxWrapper;
			   private readonly IOpenLayoutService openLayoutService;
			   private readonly IQuantWebSocketService quantWebSocketService;
			   private readonly ISecurityInitialisation securityInitialisation;
			   private readonly ISecurityStatusService securityStatusService;
			   private readonly IServerIdentityService serverIdentityService;
			   private readonly IScheduler scheduler;
			   private readonly IShutdownEventService shutdownEventService;
			   private readonly IShutdownService shutdownService;
			   private readonly ITranslate translate;
			   private readonly IUserPrincipleDomainCheck userPrincipleDomainCheck;
			   private readonly IMainWindowViewModel mainWindowViewModel;
			   private readonly IMainWindow mainWindow;
			   private readonly ISingleInstanceMutexService singleInstanceMutexService;
		       private readonly ISourceFileWatcherService sourceFileWatcherService;
			   private readonly ISourceDefinitionRepository sourceDefinitionRepository;
			   private readonly IBannerDefinitionRepository bannerDefinitionRepository;
			   private readonly IFavouriteDefinitionRepository favouriteDefinition;
			   private readonly IWallConfigService wallConfigService;
			   private readonly IDesktopServerClient desktopServerClient;
			   private readonly IWallTopologyService wallTopologyService;
			   private readonly ILegacyLayoutService legacyLayoutService;
			   private readonly IWebApiControlService webApiControlService;
			   private readonly IWallTemplateRepository templateRepository;
			   private readonly IWallTemplateService wallTemplateService;
			   private readonly IOsdVariableUpdateService osdVariableUpdateService;
			   private readonly IKernel container;
		       private readonly IBannersFactory bannersFactory;
		       private readonly IBannerRssUpdateService bannerRssUpdateService;
		       private readonly ISourceInstanceClosureService sourceInstanceClosureService;
		   /// <summary>
		   /// Guards unhandledExceptionRaised so that unhandled exceptions on different threads
		   /// cannot both run the handler's shutdown path.
		   /// </summary>
		   private readonly object unhandledExceptionLockObject = new object();
	    	/// <summary>
	    	/// Set by the first unhandled exception and never reset, so every later call to the
	    	/// handler returns at once.
	    	/// </summary>
	    	private bool unhandledExceptionRaised;

		/// <summary>
		/// Only stores the injected services, with no null checks and no other work, so nothing is
		/// initialised until GoAsync runs.
		/// </summary>
		public ServerBootstrapper(IAudioSessionManager audioSessionManager, 
			                      IBrowserControlService browserControlService, 
		                          ICommandLineArgumentProcessor commandLineArgumentProcessor,
			                      IDisplayDriverCheck displayDriverCheck, 
			                      IDocumentStoreHolder documentStoreHolder, 
			                      IEventLogger eventLogger,
		                          IFontInformationRepository fontInformationRepository, 
			                      IGlobalConfigService globalConfigService,
			                      IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler,
			                      ILayoutRepository layoutRepository,
			                      ILegacyLayoutService legacyLayoutService, 
			                      ILicensing licensing,
		                          ILoggingConfigurationService loggingConfigurationService, 
			                      IMainWindow mainWindow,
			                      IMainWindowViewModel mainWindowViewModel, 
			                      IMessageBoxWrapper messageBoxWrapper, 
			                      IOpenLayoutService openLayoutService,
			                      IQuantWebSocketService quantWebSocketService, 
			                      IProviderRepository providerRepository,
			                      ISecurityInitialisation securityInitialisation, 
			                      ISecurityStatusService securityStatusService,
			                      IServerIdentityService serverIdentityService, 
			                      IScheduler scheduler, 
			                      IShutdownEventService shutdownEventService,
			                      IShutdownService shutdownService,
			                      ISingleInstanceMutexService singleInstanceMutexService,
			                      ISourceFileWatcherService sourceFileWatcherService, 
			                      ISourceDefinitionRepository sourceDefinitionRepository,
			                      IBannerDefinitionRepository bannerDefinitionRepository, 
			                      IFavouriteDefinitionRepository favouriteDefinition,
			                      ISourceInstanceClosureService sourceInstanceClosureService,
			                      IWallTemplateRepository templateRepository,
			                      ITranslate translate, 
			                      IUserPrincipleDomainCheck userPrincipleDomainCheck,
		                          IWallConfigService wallConfigService, 
			                      IDesktopServerClient desktopServerClient, 
		                          IWallTopologyService wallTopologyService,
			                      IWebApiControlService webApiControlService,
			                      IWallTemplateService wallTemplateService,
			                      IOsdVariableUpdateService osdVariableUpdateService,
			                      IKernel container, 
			                      IBannersFactory bannersFactory,
			                      IBannerRssUpdateService bannerRssUpdateService)
		{
			this.audioSessionManager = audioSessionManager;
			this.browserControlService = browserControlService;
			this.commandLineArgumentProcessor = commandLineArgumentProcessor;
			this.displayDriverCheck = displayDriverCheck;
		    this.documentStoreHolder = documentStoreHolder;
            this.eventLogger = eventLogger;
			this.fontInformationRepository = fontInformationRepository;
			this.globalConfigService = globalConfigService;
			this.globalSourceDefinitionUpdateHandler = globalSourceDefinitionUpdateHandler;
			this.layoutRepository = layoutRepository;
			this.licensing = licensing;
			this.loggingConfigurationService = loggingConfigurationService;
			this.mainWindow = mainWindow;
			this.mainWindowViewModel = mainWindowViewModel;
			this.messageBoxWrapper = messageBoxWrapper;
			this.openLayoutService = openLayoutService;
			this.quantWebSocketService = quantWebSocketService;
			this.providerRepository = providerRepository;
			this.securityInitialisation = securityInitialisation;
			this.securityStatusService = securityStatusService;
			this.serverIdentityService = serverIdentityService;
			this.scheduler = scheduler;
			this.shutdownEventService = shutdownEventService;
			this.shutdownService = shutdownService;
			this.singleInstanceMutexService = singleInstanceMutexService;
			this.sourceFileWatcherService = sourceFileWatcherService;
			this.sourceDefinitionRepository = sourceDefinitionRepository;
			this.bannerDefinitionRepository = bannerDefinitionRepository;
			this.favouriteDefinition = favouriteDefinition;
			this.translate = translate;
			this.userPrincipleDomainCheck = userPrincipleDomainCheck;
			this.wallConfigService = wallConfigService;
			this.desktopServerClient = desktopServerClient;
			this.wallTopologyService = wallTopologyService;
			this.legacyLayoutService = legacyLayoutService;
			this.sourceInstanceClosureService = sourceInstanceClosureService;
			this.webApiControlService = webApiControlService;
			this.templateRepository = templateRepository;
			this.wallTemplateService = wallTemplateService;
			this.osdVariableUpdateService = osdVariableUpdateService;
			this.container = container;
			this.bannersFactory = bannersFactory;
			this.bannerRssUpdateService = bannerRssUpdateService;
		}

		/// <summary>
		/// Runs the startup sequence once, in an order that matters because later services read
		/// state set by earlier ones. It completes normally after a requested shutdown and rethrows
		/// any unexpected exception.
		/// </summary>
		public async Task GoAsync(string[] args)
		{
			// Registered before anything else so that crashes in any later step reach the single
			// shutdown handler.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			var shutdownRequired = false;

			// Thrown before the try block, so the catch blocks below do not log it; it faults the
			// task that GoAsync returns.
			if (NativeDiagnostics.IsTestCrashEnabled)
			{
				throw new NotImplementedException("Intended crash invoked by user");
			}

			try
			{
				// Parses args first because the WallId read a few lines below comes from this
				// processor.
				commandLineArgumentProcessor.ProcessCommandLineArguments(args);
			    shutdownEventService.Initialise();
			    eventLogger.Initialise("Wall Server");

				// Can block this thread for up to 60 seconds before the document store is opened.
				PerformOptionalNetworkStartupDelay();
				await documentStoreHolder.InitialiseAsync();

				await globalConfigService.InitialiseAsync();
				// Loads the config for the wall chosen on the command line. serverIdentityService
				// copies its values on the next line, so this must finish first.
				await wallConfigService.InitialiseAsync(commandLineArgumentProcessor.WallId);
				serverIdentityService.Initialise(wallConfigService.WallConfig);
				singleInstanceMutexService.VerifySingleInstance();
				SetProcessRenderMode();

				scheduler.Start();

		        await sourceDefinitionRepository.InitialiseAsync();
		        await favouriteDefinition.InitialiseAsync();
			    await bannerDefinitionRepository.InitialiseAsync();

		        sourceFileWatcherService.Initialise();
				browserControlService.Initialise();
				// Collects every ICommandDispatcher registered in the container and hands them to
				// the provider repository. A dispatcher that is not registered with the container
				// is not seen by the providers.
				var commandDispatchers = container.ResolveAll(typeof (ICommandDispatcher)).Cast<ICommandDispatcher>();
				await providerRepository.InitialiseAsync(commandDispatchers);

				// Besides checking the driver and licence, this publishes the wall topology into
				// AppDomain data as a side effect.
				PerformDisplayDriverChecks();
				await layoutRepository.InitialiseAsync();
			    await legacyLayoutService.MigrateServerLayouts();

				await templateRepository.InitialiseAsync();
				wallTemplateService.Initialise();

	            // Can show message boxes and throw AbortApplicationStartupException when URM is
	            // enabled but its prerequisites or the security server fail.
	            PerformSecurityInitialisation();

				osdVariableUpdateService.Initialise();
				quantWebSocketService.StartWebSocketServer();
				await webApiControlService.StartAsync();
				await desktopServerClient.ConnectAsync();
				fontInformationRepository.Initialise();
			    bannersFactory.Initialise();
			    await bannerRssUpdateService.InitialiseAsync();
				audioSessionManager.Initialize();
				// Opens the startup layout only after every provider, template and network service
				// above is ready.
				await openLayoutService.OpenLayoutOnStartupAsync();
				// The main window gets its view model only after every step above has succeeded;
				// if startup fails, the window keeps no DataContext.
				mainWindow.DataContext = mainWindowViewModel;
			}
			catch (AbortApplicationStartupException exception)
			{
				// A deliberate abort is logged and becomes an orderly shutdown after the try block
				// instead of being rethrown.
				NativeDiagnostics.Exception(exception, "GoAsync");
				shutdownRequired = true;
			}
			catch (Exception exception)
			{
				// Breaks into an attached debugger before logging and rethrowing, so the failing
				// state can be inspected.
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
				NativeDiagnostics.Log("ERROR: Unhandled exception encountered during server startup");
				NativeDiagnostics.Exception(exception, "GoAsync");
				throw;
			}

			if (shutdownRequired)
			{
				await shutdownService.PerformShutdownAsync();
			}
		}

		/// <summary>
		/// Starts the shutdown without waiting for it. The continuation runs only when the task
		/// faults and logs its exception, so a failed shutdown still leaves a trace.
		/// </summary>
		public void PerformShutdown()
		{
			shutdownService.PerformShutdownAsync().ContinueWith(
				task => NativeDiagnostics.Exception(task.Exception, "PerformShutdown"),
				TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Reads the optional StartupDelay app setting in seconds and sleeps synchronously, e.g.
		/// "15" gives 15 * 1000 = 15000 ms. A value that is missing, non-numeric, zero, negative or
		/// above 60 (such as "90") gives no delay and only logs the 'invalid or no delay' line.
		/// </summary>
		private void PerformOptionalNetworkStartupDelay()
		{
			var stringDelay = ConfigurationManager.AppSettings["StartupDelay"];

			if (!string.IsNullOrEmpty(stringDelay) && int.TryParse(stringDelay, out var result) && result > 0 && result <= 60)
			{
				NativeDiagnostics.Log($"Initiating StartupDelay for process '{Process.GetCurrentProcess().Id}' set to {result} seconds");
				// Converts seconds to the milliseconds that Thread.Sleep expects; the 60-second
				// cap keeps the result at most 60000.
				result *= 1000;
				Thread.Sleep(result);
				NativeDiagnostics.Log($"Finished startupDelay for process '{Process.GetCurrentProcess().Id}'");
			}
			else
			{
				NativeDiagnostics.Log($"Invalid startupDelay or no delay set for process '{Process.GetCurrentProcess().Id}'");
			}
		}

		/// <summary>
		/// Matches one specific exception: a Win32Exception with native error code 1400, Source
		/// "WindowsBase", thrown from a method declared on a type named HwndWrapper. Any other
		/// exception object returns false, including non-Win32 ones for which the cast yields null.
		/// </summary>
		private static bool IsInvalidHandleException(UnhandledExceptionEventArgs e)
		{

			var win32Exception = e.ExceptionObject as System.ComponentModel.Win32Exception;
			if (win32Exception?.NativeErrorCode == 1400 &&
			    win32Exception.Source == "WindowsBase")
			{
				return win32Exception.TargetSite?.DeclaringType?.Name == "HwndWrapper";
			}

			return false;
		}

		/// <summary>
		/// Last-chance handler for the whole process, and only its first call does any work. It
		/// tries to dispose the banners, then either exits quietly for the recognised window-handle
		/// exception, or passes the exception to the logging configuration before releasing the
		/// mutex and shutting down.
		/// </summary>
		private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
			// Test-and-set under the lock, so exactly one thread gets past this block.
			lock (unhandledExceptionLockObject)
			{
				if (unhandledExceptionRaised)
				{
					return;
				}

				unhandledExceptionRaised = true;
			}

			try
			{
				// Any exception from banner disposal is swallowed so that it cannot stop the mutex
				// release and shutdown that follow.
				shutdownService.DisposeAllBannersAsync();
			}
			catch
			{
			}

			// Treated as a normal exit: the mutex is released, the exit code is forced to 0 and
			// the WPF application shuts down, without calling the logging handler.
			if (IsInvalidHandleException(e))
			{
				NativeDiagnostics.Log("Suppressing invalid window handle on wall shutdown scenario (#22348)");
				singleInstanceMutexService.ReleaseMutex();

				Environment.ExitCode = 0;
				Application.Current.Shutdown();

				return;
			}

			try
			{
				// The finally block makes sure the mutex is released and shutdown is requested
				// even if the logging handler itself throws.
				loggingConfigurationService.HandleUnhandledException(e);
			}
			finally
			{
				singleInstanceMutexService.ReleaseMutex();
				// Shuts down with whatever exit code is already set; the null-conditional skips
				// the call when no WPF Application exists.
				Application.Current?.Shutdown(Environment.ExitCode);
			}
		}

		/// <summary>
		/// Shows a modal message box whose body and title come from the translation service, each
		/// falling back to its default text. The body goes through string.Format only when
		/// substitutes are given, otherwise braces are shown as written. For example, "The driver
		/// version should be V{0} or later" with substitute 5 becomes "The driver version should be
		/// V5 or later".
		/// </summary>
		private void DisplayTranslatedMessage(string name, string id, string defaultText, MessageBoxImage messageBoxImage, params object[] substituteStringObjects)
		{
			var body = translate.Element(name, id, defaultText);
			var title = translate.Element("Server", "0001", "WallControl 10 Wall Error");
			if (substituteStringObjects?.Length > 0)
			{
				body = string.Format(body, substituteStringObjects);
			}

			messageBoxWrapper.Show(body, title, MessageBoxButton.OK, messageBoxImage);
		}

		/// <summary>
		/// Combines the display driver check and the licence check into one status. Success needs a
		/// licensed product, a loaded driver and a correct driver version. A licensed product with
		/// a loaded driver of the wrong version gives FailedInvalidVersion. Every other case gives
		/// FailedLicensing, including a LicensingException or AbandonedMutexException from the
		/// licensing calls.
		/// </summary>
		private StartupCheckStatus IsProductLicensedAndDisplayDriverLoaded()
		{
			var status = StartupCheckStatus.Success;
			var hasLicensingInitialisationError = "Hasp dongle license checked failed";
			var messageDriverCheck = "Driver version should be V" + displayDriverCheck.MinimumRequiredVersion + " or later.";

			displayDriverCheck.Initialise();
			var isDisplayDriverLoaded = displayDriverCheck.IsNordeviaDisplayDriver();
			// The version is checked only when the driver is loaded; otherwise the result is false
			// and IsCorrectDriverVersion is never called.
			var isDisplayDriverCorrectVersion = isDisplayDriverLoaded && displayDriverCheck.IsCorrectDriverVersion();

			// Published before any licence result is known, so the topology is set whichever
			// status is returned.
			AppDomain.CurrentDomain.SetData("CurrentWallTopology", wallTopologyService.WallTopology);

			DongleType dongleType;
			try
			{
				NativeDiagnostics.Log("Serial:" + licensing.GetSerialNumber());
				eventLogger.InformationEvent(Process.GetCurrentProcess().ProcessName + " Serial:" + licensing.GetSerialNumber() + " ");

				if (licensing.IsProductLicensed() && isDisplayDriverLoaded)
				{
					if (isDisplayDriverCorrectVersion)
					{
						return status;
					}
					NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " " + messageDriverCheck);
					eventLogger.ErrorEvent(Process.GetCurrentProcess().ProcessName + " " + messageDriverCheck);
					return StartupCheckStatus.FailedInvalidVersion;
				}

				// Reached only when the product is unlicensed or the driver is not loaded. The
				// dongle type is fetched so the error event below can record it.
				dongleType = licensing.GetDongleType();
			}
			catch (Exception e) when (e is LicensingException || e is System.Threading.AbandonedMutexException)
			{
				// Licensing failures and an abandoned mutex become FailedLicensing instead of
				// propagating; exceptions of other types still escape to GoAsync.
				var msg = hasLicensingInitialisationError + " - " + e.Message;
				NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " " + msg + " ");
				eventLogger.ErrorEvent(Process.GetCurrentProcess().ProcessName + " " + msg);
				return StartupCheckStatus.FailedLicensing;
			}

			NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " " + hasLicensingInitialisationError + " ");
			eventLogger.ErrorEvent(Process.GetCurrentProcess().ProcessName + " " + hasLicensingInitialisationError + " " +
			                       $"DongleType={dongleType} - DisplayDriverCheck={isDisplayDriverLoaded}");
			return StartupCheckStatus.FailedLicensing;
		}

	    /// <summary>
	    /// Returns at once when URM is disabled. When URM is enabled, each failed prerequisite (URM
	    /// support, valid user principal name) shows its own message box, so both can appear, and
	    /// then startup is aborted. With both met, the security server must be running and must
	    /// initialise; any exception there is logged and rethrown as
	    /// AbortApplicationStartupException with the original as its inner exception.
	    /// </summary>
	    private void PerformSecurityInitialisation()
		{
            if (securityStatusService.IsUrmEnabled())
		    {
		        if (!securityStatusService.IsUrmSupported())
		        {
		            DisplayTranslatedMessage("Server", "0004", "Invalid User Rights Management license state - User Rights Management enabled without valid dongle present", MessageBoxImage.Hand);
		        }
		        if (!userPrincipleDomainCheck.IsUserPrincipleNameValid())
		        {
		            DisplayTranslatedMessage("Server", "0003", "User Rights Management is enabled but this machine is not on a domain. The program will now close.", MessageBoxImage.Hand);
		        }
		        // Checked again after the messages so that both messages can be shown before
		        // aborting.
		        if (!securityStatusService.IsUrmSupported() || !userPrincipleDomainCheck.IsUserPrincipleNameValid())
		        {
		            NativeDiagnostics.Log("Not checking for security server - not supported or off domain/network");
		            throw new AbortApplicationStartupException();
		        }
            }
		    else
		    {
		        NativeDiagnostics.Log("URM is not enabled - not initialising security server");
		        return;
            }

			try
			{
				securityInitialisation.CheckSecurityServerRunning();
				securityInitialisation.PerformInitialisation();
			}
			catch (Exception exception)
			{
				NativeDiagnostics.Log($"Error initialising security: {exception}");
				throw new AbortApplicationStartupException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Only FailedInvalidVersion aborts startup, after a translated message that names the
		/// minimum required version. Success and FailedLicensing both let GoAsync continue.
		/// </summary>
		private void PerformDisplayDriverChecks()
		{
			var outcome = IsProductLicensedAndDisplayDriverLoaded();

			if (outcome == StartupCheckStatus.FailedInvalidVersion)
			{
				DisplayTranslatedMessage(name: "ServerStatusWindow", 
                                         id: "0032", 
                                         defaultText: "The driver version should be V{0} or later", 
                                         messageBoxImage: MessageBoxImage.Hand, 
                                         substituteStringObjects: displayDriverCheck.MinimumRequiredVersion);

				throw new AbortApplicationStartupException("Invalid Driver Version");
			}
		}

		/// <summary>
		/// Forces software rendering for every WPF window in the process; GoAsync sets this before
		/// the scheduler and any window work start.
		/// </summary>
		private void SetProcessRenderMode()
		{
			NativeDiagnostics.Log("ProcessRenderMode = SoftwareOnly");
			RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
		}

		/// <summary>
		/// Result of the combined licence and display driver check.
		/// </summary>
		private enum StartupCheckStatus
		{
			Success,
			FailedLicensing,
			FailedInvalidVersion
		}
	}
}
