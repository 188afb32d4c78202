/*
 * Contract for editing one NLog level per server component, chosen from AvailableLogLevels, with
 * ValidConfig reporting whether the current selection is acceptable.
 */
using System.Collections.Generic;
using NLog;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface ILogSettingsViewModel
    {
        List<LogLevel> AvailableLogLevels { get; }
        bool ValidConfig { get; }
        LogLevel AdminServiceLogLevel { get; set; }
        LogLevel ServerLogLevel { get; set; }
        LogLevel WallServerLogLevel { get; set; }
        LogLevel SecurityServerLogLevel { get; set; }
        LogLevel SecurityClientLogLevel { get; set; }
        LogLevel TelnetServerLogLevel { get; set; }
        LogLevel WebLogLevel { get; set; }
    }
}
