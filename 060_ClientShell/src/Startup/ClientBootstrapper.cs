/*
 * Starts the client. Go first hooks process-wide crash and exit handlers, applies the
 * software-rendering setting from app config and stores command-line switches as AppDomain data.
 * It then starts logging and initialises theme, user settings, the layout file watcher, server
 * connections and discovery, in that order, before showing and activating the main window. On exit
 * it saves the servers and shuts down discovery and the host entry cache, ignoring IO and
 * configuration errors. An unhandled exception is reported once, as a message box for
 * configuration errors or otherwise through the logging configuration service, and then the
 * application shuts down.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Client.Core.Interface.Services;
using Client.Core.Services;
using Client.Shell.Services;
using Client.Shell.ViewModels;
using Client.WallController.Layouts.Services;
using Core.Utility;
using Diagnostics.Logging;
using Diagnostics.Logging.Services;
using Client.Themes.ViewModels;

namespace Client.Shell.Startup
{
    public class ClientBootstrapper : IClientBootstrapper
    {
        private readonly IMainWindow mainWindow;
        private readonly IDiscoveryService discoveryService;
        private readonly ILocalLayoutFileWatcherService localLayoutFileWatcherService;
        private readonly ILoggingConfigurationService loggingConfigurationService;
        private readonly IClientLoggingService clientLoggingService;
        private readonly IServerConnectionManagementService serverConnectionManagementService;
        private readonly IUserSettingsViewModel userSettingsViewModel;
        private readonly ThemeViewModel themeViewModel;
        private readonly IHostEntryCacheService hostEntryCacheService;

        /// <summary>
        /// Set by the first unhandled exception so that reporting and shutdown run only once.
        /// </summary>
        private bool unhandledExceptionRaised = false;
        private readonly object unhandledExceptionLockObject = new object();


        public ClientBootstrapper(IDiscoveryService discoveryService,
            IHostEntryCacheService hostEntryCacheService,
            ILocalLayoutFileWatcherService localLayoutFileWatcherService,
            ILoggingConfigurationService loggingConfigurationService,
            IClientLoggingService clientLoggingService,
            IMainWindow mainWindow,
            IServerConnectionManagementService serverConnectionManagementService,
            IUserSettingsViewModel userSettingsViewModel,
            IUserSettingsUpgradeService userSettingsUpgradeService,
            ThemeViewModel themeViewModel)
        {
            this.discoveryService = discoveryService;
            this.localLayoutFileWatcherService = localLayoutFileWatcherService;
            this.loggingConfigurationService = loggingConfigurationService;
            this.clientLoggingService = clientLoggingService;
            this.mainWindow = mainWindow;
            this.serverConnectionManagementService = serverConnectionManagementService;
            this.userSettingsViewModel = userSettingsViewModel;
            this.themeViewModel = themeViewModel;
            this.hostEntryCacheService = hostEntryCacheService;
        }

        public void Go(string[] args)
        {
            // Both handlers are attached first, so they are in place for every later step.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Current.Exit += ApplicationCurrent_OnExit;

            // Runs before the main window is shown; ProcessRenderMode is a process-wide WPF
            // setting.
            SetSoftwareRenderingOptions();

            // Prefix match, so an argument such as "-theme=dark" also sets the flag; other code
            // reads it from AppDomain data by key.
            if (args.Any(a => a.StartsWith("-theme")))
            {
                AppDomain.CurrentDomain.SetData("SET_THEME_VISIBILITY", true);
            }

            if (args.Any(a => a.StartsWith("-windowmessages")))
            {
                AppDomain.CurrentDomain.SetData("LOG_WINDOW_MESSAGES", true);
            }

            // Logging is initialised before the optional test crash and before every later
            // service.
            clientLoggingService.Initialise();

            if (NativeDiagnostics.IsTestCrashEnabled)
            {
                // Intended crash.
                throw new NotImplementedException("Intended crash invoked by user");
            }

            themeViewModel.Initialize();

            userSettingsViewModel.Initialise();
            localLayoutFileWatcherService.Initialise();
            serverConnectionManagementService.Initialise();
            discoveryService.Initialise();

            mainWindow.Show();
            mainWindow.Activate();
        }

        private void SetSoftwareRenderingOptions()
        {
            // Switches to software-only rendering only when the value parses as true;
            // Boolean.TryParse ignores case and surrounding whitespace, and a missing, empty,
            // "false" or unparsable value keeps the default mode.
            var useSoftwareRendering = SafelyReadSoftwareRenderingConfigValue();

            if (!String.IsNullOrEmpty(useSoftwareRendering) &&
                Boolean.TryParse(useSoftwareRendering, out var useSoftwareRenderingValue))
            {
                if (useSoftwareRenderingValue)
                {
                    RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                }
            }
        }

        private static string SafelyReadSoftwareRenderingConfigValue()
        {
            // Retry is needed due to some security solutions / devices claiming the files for scanning, rendering
            // a non-tested component momentarily unavailable.
            int retryAttemptCount = 10;
            // Allows 10 attempts: the first 9 failures each wait 200 ms and retry, and the 10th
            // rethrows. A missing key is not an error and returns null.
            while (true)
            {
                try
                {
                    return ConfigurationManager.AppSettings["EnableSoftwareRendering"];
                }
                catch (ConfigurationErrorsException)
                {
                    if (--retryAttemptCount <= 0)
                    {
                        throw;
                    }

                    Thread.Sleep(200);
                }
            }
        }

        private void ApplicationCurrent_OnExit(object sender, ExitEventArgs e)
        {
            // Only IO and configuration errors are swallowed, and such an error skips the
            // remaining steps; for example, a failed save means discovery is not shut down.
            try
            {
                serverConnectionManagementService.SaveServersToUserSettings();
                discoveryService.Shutdown();
                hostEntryCacheService.DisposeAsync();
            }
            catch (Exception exception) when (exception is System.IO.IOException || exception is ConfigurationErrorsException)
            {
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The check and set happen together under the lock, so exceptions raised at once on
            // several threads are reported once.
            lock (unhandledExceptionLockObject)
            {
                if (unhandledExceptionRaised)
                {
                    // We're already shutting down, multiple exceptions can be thrown
                    return;
                }
                unhandledExceptionRaised = true;
            }

            try
            {
                // Configuration errors skip the logging configuration service and only show a
                // plain message box.
                if (e.ExceptionObject is ConfigurationErrorsException)
                {
                    MessageBox.Show("A fatal configuration error has occurred.");
                }
                else
                {
                    loggingConfigurationService.HandleUnhandledException(e);
                }
            }
            finally
            {
                // Runs even if reporting throws; the null-conditional covers the case of no
                // current WPF Application.
                Application.Current?.Shutdown();
            }
        }
    }
}
