/*
 * Carries one NLog minimum level per component to be saved, for the same seven components as
 * ILogLevels; any property may be left null.
 */
using NLog;

namespace DesktopServer.Models
{
    public class SaveMinimumLogLevelsRequest
    {
        public LogLevel AdminService { get; set; }
        public LogLevel DesktopServer { get; set; }
        public LogLevel WallServer { get; set; }
        public LogLevel SecurityClient { get; set; }
        public LogLevel SecurityServer { get; set; }
        public LogLevel TelnetServer { get; set; }
        public LogLevel Web { get; set; }
    }
}
