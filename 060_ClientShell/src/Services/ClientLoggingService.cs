/*
 * Sets up NLog logging for the client and turns detailed logging on or off. Initialise first has
 * the shared configuration service configure logging, then sets two layout variables, then decides
 * the logging state from a user setting or an override file next to the executable.
 * SetLoggingStatus can be called again later. It retunes two named rules from NLog.config, toggles
 * crash dump generation and pushes the change to loggers that already exist.
 */
using System.IO;
using System.Linq;
using Shared.Branding.Infrastructure;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using NLog;
using NLog.Config;
using NLog.Layouts;

namespace Client.Shell.Services
{
    public class ClientLoggingService : IClientLoggingService
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly ILoggingConfigurationService loggingConfigurationService;
        private readonly IUserSettings userSettings;

        public ClientLoggingService(IBrandingBootstrapper brandingBootstrapper,
            ILoggingConfigurationService loggingConfigurationService,
            IUserSettings userSettings)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.loggingConfigurationService = loggingConfigurationService;
            this.userSettings = userSettings;
        }

        public void Initialise()
        {
            string oemApplicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];
            loggingConfigurationService.ConfigureLogging(LoggedApplication.Client, oemApplicationTag);
            // These are set on whatever configuration is active once ConfigureLogging has run, so
            // layouts in NLog.config can refer to both names as variables.
            LogManager.Configuration.Variables["OEM_APPLICATION_TAG"] = new SimpleLayout(oemApplicationTag);
            LogManager.Configuration.Variables["LOG_FILE_PREFIX"] = new SimpleLayout("Client"); 

            // Either source turns logging on: a true EnableLogging setting, or the override file.
            // The file is only checked when the setting is false, because || stops at the first
            // true value.
            bool loggingEnabled = userSettings.Get<bool>("EnableLogging") || DebugLoggingOverrideFilePresent();
            SetLoggingStatus(loggingEnabled);

            NativeDiagnostics.LogEnvironmentalData();
        }

        public void SetLoggingStatus(bool loggingEnabled)
        {
            const string appRuleName = "clientRule";

            // When enabled, the client rule passes Trace to Fatal; when disabled, it passes only
            // Warn to Fatal, because SetRuleLogLevel always keeps Fatal as the upper bound.
            SetRuleLogLevel(appRuleName, loggingEnabled ? LogLevel.Trace : LogLevel.Warn);

            loggingConfigurationService.IsCrashDumpGenerationEnabled = loggingEnabled;

            SetRuleLogLevel("signalRRule", loggingEnabled ? LogLevel.Info : LogLevel.Warn);
            
            // Without this, loggers created before the call would keep their old levels; NLog
            // reapplies the changed rules to them here.
            LogManager.ReconfigExistingLoggers();
        }

        public void SetRuleLogLevel(string ruleName, LogLevel minLogLevel)
        {
            // Takes the first rule with this name. A rule missing from NLog.config throws instead
            // of being skipped, so both rule names used in SetLoggingStatus must exist there.
            LoggingRule rule = LogManager.Configuration.LoggingRules.FirstOrDefault(f => f.RuleName == ruleName);

            if (rule == null)
            {
                throw new System.InvalidOperationException("Unable to find " + ruleName + " Logger in NLog.config");
            }
            rule.SetLoggingLevels(minLogLevel, LogLevel.Fatal);
        }

        private static bool DebugLoggingOverrideFilePresent()
        {
            // The file only has to exist in the application base directory; its contents are never
            // read.
            var overrideFile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ENABLEDEBUGLOGGING");
            bool debugLoggingOverrideFilePresent = File.Exists(overrideFile);

            if (debugLoggingOverrideFilePresent)
            {
                NativeDiagnostics.Log("ENABLEDEBUGLOGGING file present, enabling all log levels");
            }

            return debugLoggingOverrideFilePresent;
        }
    }
}
