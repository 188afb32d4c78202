/*
 * Exposes one minimum log level per server component for binding, and keeps those levels in step
 * with a log config service in both directions. When the user changes any level through a setter,
 * the new value is stored and announced. Then the whole set of seven levels is sent to the service
 * in one request. When the service reports new LogLevels, the handler writes the backing fields
 * directly and raises notifications, so a reload is not sent back to the service. ValidConfig
 * mirrors the service's own flag through the same handler.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using GalaSoft.MvvmLight;
    using NLog;
    using DesktopServer.Models;
    using DesktopServer.Services;

    public class LogSettingsViewModel : ViewModelBase, ILogSettingsViewModel
    {
        private readonly ILogConfigService logConfigService;
        private LogLevel adminServiceLogLevel;
        private LogLevel serverLogLevel;
        private LogLevel wallServerLogLevel;
        private LogLevel securityServerLogLevel;
        private LogLevel securityClientLogLevel;
        private LogLevel telnetServerLogLevel;
        private LogLevel webLogLevel;
        private bool validConfig;

        public LogSettingsViewModel(ILogConfigService logConfigService)
        {
            this.logConfigService = logConfigService;
            // Nothing here reads the service's current levels at construction. The fields keep
            // their default values until the service raises a LogLevels change.
            logConfigService.PropertyChanged += LogConfigServiceOnPropertyChanged;

            // Only these four levels, from Warn down to the most verbose Trace, are offered for
            // selection. Levels loaded from the service are not checked against this list.
            AvailableLogLevels = new List<LogLevel>
                                     {
                                         LogLevel.Warn,
                                         LogLevel.Info,
                                         LogLevel.Debug,
                                         LogLevel.Trace
                                     };
        }

        public List<LogLevel> AvailableLogLevels { get; }

        public bool ValidConfig
        {
            get => validConfig;
            // The setter is private, so only the service handler updates this flag.
            private set
            {
                if (validConfig == value)
                {
                    return;
                }

                validConfig = value;
                RaisePropertyChanged(nameof(ValidConfig));
            }
        }

        public LogLevel AdminServiceLogLevel
        {
            get => adminServiceLogLevel;
            set
            {
                // Selecting the level already held returns here and sends nothing to the service.
                if (adminServiceLogLevel == value)
                {
                    return;
                }

                adminServiceLogLevel = value;
                RaisePropertyChanged(nameof(AdminServiceLogLevel));
                // Each change sends all seven current levels, not just this one. The other six go
                // out as they were last loaded or set.
                SaveLogLevels();
            }
        }

        public LogLevel ServerLogLevel
        {
            get => serverLogLevel;
            set
            {
                if (serverLogLevel == value)
                {
                    return;
                }

                serverLogLevel = value;
                RaisePropertyChanged(nameof(ServerLogLevel));
                // This level maps to the DesktopServer entry of both the request and the service's
                // LogLevels.
                SaveLogLevels();
            }
        }

        public LogLevel WallServerLogLevel
        {
            get => wallServerLogLevel;
            set
            {
                if (wallServerLogLevel == value)
                {
                    return;
                }

                wallServerLogLevel = value;
                RaisePropertyChanged(nameof(WallServerLogLevel));
                SaveLogLevels();
            }
        }

        public LogLevel SecurityServerLogLevel
        {
            get => securityServerLogLevel;
            set
            {
                if (securityServerLogLevel == value)
                {
                    return;
                }

                securityServerLogLevel = value;
                RaisePropertyChanged(nameof(SecurityServerLogLevel));
                SaveLogLevels();
            }
        }

        public LogLevel SecurityClientLogLevel
        {
            get => securityClientLogLevel;
            set
            {
                if (securityClientLogLevel == value)
                {
                    return;
                }

                securityClientLogLevel = value;
                RaisePropertyChanged(nameof(SecurityClientLogLevel));
                SaveLogLevels();
            }
        }

        public LogLevel TelnetServerLogLevel
        {
            get => telnetServerLogLevel;
            set
            {
                if (telnetServerLogLevel == value)
                {
                    return;
                }

                telnetServerLogLevel = value;
                RaisePropertyChanged(nameof(TelnetServerLogLevel));
                SaveLogLevels();
            }
        }

        public LogLevel WebLogLevel
        {
            get => webLogLevel;
            set
            {
                if (webLogLevel == value)
                {
                    return;
                }

                webLogLevel = value;
                RaisePropertyChanged(nameof(WebLogLevel));
                SaveLogLevels();
            }
        }

        private void SaveLogLevels()
        {
            // The property names and request names differ. For example, ServerLogLevel fills
            // DesktopServer.
            var request = new SaveMinimumLogLevelsRequest
            {
                SecurityClient = SecurityClientLogLevel,
                AdminService = AdminServiceLogLevel,
                DesktopServer = ServerLogLevel,
                SecurityServer = SecurityServerLogLevel,
                WallServer = WallServerLogLevel,
                TelnetServer = TelnetServerLogLevel,
                Web = WebLogLevel
            };

            logConfigService.SaveLogLevels(request);
        }

        private void LogConfigServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names from the service other than these two fall through the switch and are
            // ignored.
            switch (e.PropertyName)
            {
                case nameof(logConfigService.LogLevels):
                    // These assignments write the fields rather than the setters, because each
                    // setter would call SaveLogLevels. That would send a request for every level,
                    // carrying a mix of old and new values back to the service. The Min of each
                    // component's range becomes the shown level.
                    adminServiceLogLevel = logConfigService.LogLevels.AdminService.Min;
                    serverLogLevel = logConfigService.LogLevels.DesktopServer.Min;
                    wallServerLogLevel = logConfigService.LogLevels.WallServer.Min;
                    securityClientLogLevel = logConfigService.LogLevels.SecurityClient.Min;
                    securityServerLogLevel = logConfigService.LogLevels.SecurityServer.Min;
                    telnetServerLogLevel = logConfigService.LogLevels.TelnetServer.Min;
                    webLogLevel = logConfigService.LogLevels.Web.Min;

                    // Notifications are raised only after all seven fields hold the new values. A
                    // binding that reads another level while handling one of these events
                    // therefore sees the reloaded value.
                    RaisePropertyChanged(nameof(AdminServiceLogLevel));
                    RaisePropertyChanged(nameof(ServerLogLevel));
                    RaisePropertyChanged(nameof(WallServerLogLevel));
                    RaisePropertyChanged(nameof(SecurityClientLogLevel));
                    RaisePropertyChanged(nameof(SecurityServerLogLevel));
                    RaisePropertyChanged(nameof(TelnetServerLogLevel));
                    RaisePropertyChanged(nameof(WebLogLevel));
                    break;

                case nameof(logConfigService.ValidConfig):
                    // This goes through the private setter, so the notification is raised only
                    // when the flag actually changes.
                    ValidConfig = logConfigService.ValidConfig;
                    break;
            }
        }
    }
}
