// Stand-in for the CefSharp package (not served here): the engine's global start and shut-down, its log
// severities and load error codes, and the event data of a load. There is no Chromium engine here.
using System;
using System.Threading.Tasks;

namespace CefSharp
{
    public enum LogSeverity
    {
        Disable = 99
    }

    public enum CefErrorCode
    {
        Aborted = -3,
        UnknownUrlScheme = -302
    }

    public interface IApp
    {
    }

    public abstract class CefSettingsBase
    {
        public string BrowserSubprocessPath { get; set; }

        public string CachePath { get; set; }

        public LogSeverity LogSeverity { get; set; }

        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();
    }

    public sealed class CommandLineArgDictionary : System.Collections.Generic.Dictionary<string, string>
    {
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static CefSettingsBase Settings { get; private set; }

        public static bool Initialize(CefSettingsBase settings, bool performDependencyCheck, IApp cefApp)
        {
            if (IsInitialized)
            {
                throw new InvalidOperationException("Cef can only be initialized once per process.");
            }

            Settings = settings ?? throw new ArgumentNullException(nameof(settings));
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }

    public interface IFrame
    {
        bool IsMain { get; }

        string Url { get; }
    }

    public interface IBrowserHost
    {
        Task<double> GetZoomLevelAsync();
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(IFrame frame, CefErrorCode errorCode, string errorText, string failedUrl)
        {
            this.Frame = frame;
            this.ErrorCode = errorCode;
            this.ErrorText = errorText;
            this.FailedUrl = failedUrl;
        }

        public IFrame Frame { get; }

        public CefErrorCode ErrorCode { get; }

        public string ErrorText { get; }

        public string FailedUrl { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IFrame frame, int httpStatusCode)
        {
            this.Frame = frame;
            this.HttpStatusCode = httpStatusCode;
        }

        public IFrame Frame { get; }

        public int HttpStatusCode { get; }

        public string Url => this.Frame?.Url;
    }
}
