/*
 * Loads a shared NLog configuration from the common application data folder under the OEM tag and
 * tailors it to one application. It sets the tag and file prefix variables, turns off Trace and
 * Fatal on every rule except the application's own rule and five shared rules, and enables crash
 * dumps when that rule logs Trace or Debug. ConfigureLogging stores the state that the setup and
 * the crash handler read, and the setup repeats on each reload. HandleUnhandledException logs the
 * first crash, may write a dump and shows a message box.
 */
using Diagnostics.Logging.Enums;
using Diagnostics.MiniDump;
using NLog;
using NLog.Config;
using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace Diagnostics.Logging.Services
{
    public class LoggingConfigurationService : ILoggingConfigurationService
    {
        private static readonly NLog.ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly object unhandledExceptionLockObject = new object();

        /// <summary>
        /// Set by the first crash under the lock and never reset, so later crashes are ignored for
        /// the life of the object.
        /// </summary>
        private bool unhandledExceptionRaised;
        private LoggedApplication loggedApplication;
        private string oemApplicationTag;
        /// <summary>
        /// Filled in by the setup; for Client it stays null, so a crash dump, if enabled, is named
        /// with just _CRASH_ and the time tag.
        /// </summary>
        private string logFilenamePrefix;
        private string applicationFriendlyName;
        private string wallId;
        
        public event EventHandler LogConfigurationReloaded;
        public event EventHandler LoggingInitialised;
        public string NLogConfigFilepath { get; private set; }
        /// <summary>
        /// Callers may set this, but the setup overwrites it whenever the application's rule exists
        /// in the loaded configuration.
        /// </summary>
        public bool IsCrashDumpGenerationEnabled { get; set; }

        public void ConfigureLogging(LoggedApplication loggedApplication, string oemApplicationTag, string wallId = "")
        {
            this.loggedApplication = loggedApplication;
            this.oemApplicationTag = oemApplicationTag;
            this.wallId = wallId;

            // Client returns before any configuration is loaded, so NLogConfigFilepath stays null,
            // no reload handler is attached and LoggingInitialised is not raised.
            if (loggedApplication == LoggedApplication.Client)
            {
                // configured by the client itself, as it is still at its own directory structure at this point,
                //  not at an OEM level
                applicationFriendlyName = "Client";
                return;
            }

            // Resolves to CommonApplicationData\oemApplicationTag\NLog.config, so applications
            // sharing a tag share one configuration file.
            NLogConfigFilepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), oemApplicationTag, "NLog.config");
            LogManager.LoadConfiguration(NLogConfigFilepath);

            // Setup runs before the reload subscription and the initialised event, so subscribers
            // see the tailored configuration; each further call adds another reload subscription.
            PerformApplicationSpecificSetup();

            // re-apply the setup whenever the configuration is reloaded
            LogManager.ConfigurationReloaded += LogManagerOnConfigurationReloaded;

            LoggingInitialised?.Invoke(this, EventArgs.Empty);
        }

        private void LogManagerOnConfigurationReloaded(object sender, LoggingConfigurationReloadedEventArgs e)
        {
            // Setup is redone before LogConfigurationReloaded is raised, so listeners see the
            // reapplied variables and levels.
            PerformApplicationSpecificSetup();

            LogConfigurationReloaded?.Invoke(this, EventArgs.Empty);
        }

        private void PerformApplicationSpecificSetup()
        {
            string applicationSpecificRule;

            // set application specific variables
            switch (loggedApplication)
            {
                case LoggedApplication.AdminService:
                    applicationSpecificRule = "adminServiceRule";
                    logFilenamePrefix = "AdminService";
                    applicationFriendlyName = "Admin Service";
                    break;
                case LoggedApplication.DesktopServer:
                    applicationSpecificRule = "desktopServerRule";
                    logFilenamePrefix = "Server";
                    applicationFriendlyName = "Server";
                    break;
                case LoggedApplication.SecurityClient:
                case LoggedApplication.RiskManagementApplications:
                    applicationSpecificRule = "securityClientRule";
                    logFilenamePrefix = "SecurityClient";
                    applicationFriendlyName = "Security Client";
                    break;
                case LoggedApplication.SecurityServer:
                    applicationSpecificRule = "securityServerRule";
                    logFilenamePrefix = "SecurityServer";
                    applicationFriendlyName = "Security Server";
                    break;
                case LoggedApplication.WallServer:
                    applicationSpecificRule = "wallServerRule";
                    // With wallId "3" the prefix is WallServer_3; with the default empty wallId it
                    // is WallServer_.
                    logFilenamePrefix = "WallServer_" + wallId;
                    applicationFriendlyName = "Wall Server";
                    break;
                case LoggedApplication.TelnetServer:
                    applicationSpecificRule = "telnetServerRule";
                    logFilenamePrefix = "TelnetServer";
                    applicationFriendlyName = "Telnet Server";
                    break;
                default:
                    // Out-of-range values end here; Client never does, because ConfigureLogging
                    // returns early for it. The exception escapes from ConfigureLogging or from
                    // the reload handler.
                    throw new NotImplementedException($"Unknown LoggedApplication: {loggedApplication}");
            }


            // set OEM application tag
            LogManager.Configuration.Variables["OEM_APPLICATION_TAG"] = oemApplicationTag;
            // Layouts in the loaded file that reference these variables pick up the tag and the
            // prefix.
            LogManager.Configuration.Variables["LOG_FILE_PREFIX"] = logFilenamePrefix;


            // ALWAYS disable Trace & Fatal logging for all non-local logging
            // NOTE: if any of these rules do not exist, nothing will happen so this is safe to do.
            foreach (LoggingRule rule in LogManager.Configuration.LoggingRules
                .Where(l => l.RuleName != applicationSpecificRule &&
                            l.RuleName != "outputDebugStringRule" &&
                            l.RuleName != "debuggerRule" &&
                            l.RuleName != "errorTraceRule" &&
                            l.RuleName != "webRule" &&
                            l.RuleName != "webSinkRule"))
            {
                // For example, with wallServerRule chosen, a rule named fileRule loses Trace and
                // Fatal, while wallServerRule, debuggerRule and the other excluded rules keep
                // their levels.
                rule.DisableLoggingForLevels(LogLevel.Trace, LogLevel.Fatal);
            }
            // Without this, loggers already created, such as the static Logger fields, would keep
            // the levels they had before the rule change.
            LogManager.ReconfigExistingLoggers();

            // determine whether to generate a crash dump, based on the application-specific rule
            LoggingRule ruleBeingUsed = LogManager.Configuration.LoggingRules.Where(l => l.RuleName == applicationSpecificRule).FirstOrDefault();

            // If the rule is missing, the flag keeps its previous value, which is false unless a
            // caller set it.
            if (ruleBeingUsed != null)
            {
                this.IsCrashDumpGenerationEnabled = ruleBeingUsed.IsLoggingEnabledForLevel(LogLevel.Trace) || ruleBeingUsed.IsLoggingEnabledForLevel(LogLevel.Debug);
            }
        }

        /// <summary>
        /// Handles only the first call; the lock covers just the check-and-set, so logging, dumping
        /// and the message box run outside it while later callers return at once.
        /// </summary>
        public void HandleUnhandledException(UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            lock (unhandledExceptionLockObject)
            {
                if (unhandledExceptionRaised)
                {
                    return;
                }

                unhandledExceptionRaised = true;
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }

            try
            {
                string dumpFilePath = null;

                if (IsCrashDumpGenerationEnabled)
                {
                    // set up crash dump file
                    string commonAppDataOemRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), oemApplicationTag);
                    string logsDirectory = Path.Combine(commonAppDataOemRoot, "logs");
                    string timeTag = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss");
                    // For DesktopServer this gives logs\Server_CRASH_ followed by the time tag and
                    // .dmp, under the OEM data folder; colons are kept out of the time because
                    // Windows file names cannot hold them.
                    dumpFilePath = Path.Combine(logsDirectory, logFilenamePrefix + "_CRASH_" + timeTag + ".dmp");
                }

                // log the exception
                var exception = (Exception)unhandledExceptionEventArgs.ExceptionObject;
                Logger.Fatal(exception, "Unhandled exception");

                // generate the crash dump
                string messageToUser;
                if (dumpFilePath != null)
                {
                    // If writing the dump throws, control jumps to the catch below and no message
                    // is shown.
                    MiniDumpManager.WriteDumpFile(dumpFilePath);
                    messageToUser = "An unexpected error has occurred and the process has terminated. A mini crash dump can be found here: " + dumpFilePath + "\r\n\r\n" + exception?.Message;
                }
                else
                {
                    messageToUser = "An unexpected error has occurred and the process has terminated. " + "\r\n\r\n" + exception?.Message;
                }

                // show the message
                MessageBox.Show(messageToUser, oemApplicationTag + " " + applicationFriendlyName + " Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception exception)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }

                Logger.Fatal(exception, "Unhandled exception in CurrentDomain_UnhandledException!");
            }
        }
    }
}
