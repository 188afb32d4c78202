using DesktopServer.Models;

namespace DesktopServer.Services
{
    public interface ILogConfigReaderWriter
    {
        /// <summary>
        /// Extracts log levels from the log config
        /// </summary>
        /// <returns></returns>
        ILogLevels GetLogLevels();

        /// <summary>
        /// Writes log levels to the log config
        /// </summary>
        /// <param name="logLevels"></param>
        void WriteLogLevels(ILogLevels logLevels);
    }
}
