using System.ComponentModel;
using DesktopServer.Models;

namespace DesktopServer.Services
{
    public interface ILogConfigService : INotifyPropertyChanged
    {
        /// <summary>
        /// Levels of log to output to console, file and remote endpoint
        /// </summary>
        ILogLevels LogLevels { get; }

        bool ValidConfig { get; }

        /// <summary>
        /// Saves log levels to config
        /// </summary>
        void SaveLogLevels(SaveMinimumLogLevelsRequest request);
    }
}
