/*
 * Contract for setting up NLog per application: ConfigureLogging picks rules and variables, the
 * events report the first setup and later reloads, and HandleUnhandledException reports a crash
 * once.
 */
using Diagnostics.Logging.Enums;
using System;

namespace Diagnostics.Logging.Services
{
    public interface ILoggingConfigurationService
    {
        event EventHandler LogConfigurationReloaded;
        event EventHandler LoggingInitialised;
        string NLogConfigFilepath { get; }
        bool IsCrashDumpGenerationEnabled { get; set; }

        void ConfigureLogging(LoggedApplication loggedApplication, string oemApplicationTag, string wallId = "");
        void HandleUnhandledException(UnhandledExceptionEventArgs unhandledExceptionEventArgs);
    }
}
