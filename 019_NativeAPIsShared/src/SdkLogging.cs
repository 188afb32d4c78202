using NLog;

namespace NativeAPIs.Shared
{
    /// <summary>
    /// Writes the results of native SDK calls to the log.
    /// </summary>
    public static class SdkLogging
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Tells whether the log of the named SDK component takes debug entries.
        /// </summary>
        public static bool IsLoggingEnabled(string component)
        {
            return LogManager.GetLogger(component).IsDebugEnabled;
        }

        public static void Log(int errorCode, string message)
        {
            Logger.Log(errorCode == 0 ? LogLevel.Debug : LogLevel.Error, "{0} (error code {1})", message, errorCode);
        }
    }
}
