/*
 * Holds a pair of NLog log levels for each of seven server components, together with a validity
 * check over the whole set.
 */
namespace DesktopServer.Models
{
    public interface ILogLevels
    {
        LogLevelPair AdminService { get; set; }
        LogLevelPair DesktopServer { get; set; }
        LogLevelPair WallServer { get; set; }
        LogLevelPair SecurityClient { get; set; }
        LogLevelPair SecurityServer { get; set; }
        LogLevelPair TelnetServer { get; set; }
        LogLevelPair Web { get; set; }

        bool IsValid();
    }
}
