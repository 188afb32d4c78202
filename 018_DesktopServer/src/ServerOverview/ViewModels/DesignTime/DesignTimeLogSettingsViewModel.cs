/*
 * Supplies fixed log-level values for the XAML designer so log settings views can render without
 * live configuration. Every getter returns a constant, and every setter discards its value.
 */
using System.Collections.Generic;
using NLog;

namespace DesktopServer.ServerOverview.ViewModels.DesignTime
{
    public class DesignTimeLogSettingsViewModel : ILogSettingsViewModel
    {
        /// <summary>
        /// A new list is built on each read, holding three levels.
        /// </summary>
        public List<LogLevel> AvailableLogLevels => new List<LogLevel>
        {
            LogLevel.Debug,
            LogLevel.Info,
            LogLevel.Warn,
        };

        public bool ValidConfig => true;

        public LogLevel AdminServiceLogLevel { get => LogLevel.Trace; set { } }

        public LogLevel ServerLogLevel { get => LogLevel.Info; set { } }

        public LogLevel WallServerLogLevel { get => LogLevel.Debug; set { } }

        public LogLevel SecurityServerLogLevel { get => LogLevel.Warn; set { } }

        public LogLevel SecurityClientLogLevel { get => LogLevel.Fatal; set { } }

        public LogLevel TelnetServerLogLevel { get => LogLevel.Info; set { } }

        public LogLevel WebLogLevel { get => LogLevel.Info; set { } }
    }
}
